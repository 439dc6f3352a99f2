// Stand-in for the engine's player executable: loads level "login" and runs the frame loop until Application.Quit().
using System.Reflection;

static class Program
{
    static void Main()
    {
        Assembly.Load("Game");
        UnityEngine.Player.Start("login");
        UnityEngine.Player.Run();
    }
}
