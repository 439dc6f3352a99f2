/*
 * SetDirty takes an Fsm and does nothing, and the class holds no state.
 */
namespace HutongGames.PlayMaker
{
    public class UpdateHelper
    {
        public static void SetDirty(Fsm fsm)
        {
        }

        public UpdateHelper()
        {
        }
    }
}
