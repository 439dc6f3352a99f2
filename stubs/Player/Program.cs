// Stand-in for the engine's player executable: loads level "login" (or the level named by the first argument, e.g. TMPro's example level Benchmark03) and runs the frame loop until Application.Quit().
using System.Reflection;

static class Program
{
    static void Main(string[] args)
    {
        Assembly.Load("Game");
        UnityEngine.Player.Start(args.Length > 0 ? args[0] : "login");
        UnityEngine.Player.Run();
    }
}
