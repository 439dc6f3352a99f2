/*
 * Three event operations, where None is zero and so is the default value.
 */
namespace LuaInterface
{
    public enum EventOp
    {
        None,
        Add,
        Sub,
    }
}
