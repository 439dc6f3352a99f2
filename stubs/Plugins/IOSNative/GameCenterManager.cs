// Stand-in for Stan's Assets iOS Native: Game Center sign-in, which doesn't exist here: Init reports OnAuthFinished not succeeded on the next frame and no Player is signed in.
using System;

public class GK_Player
{
    public string Id { get; private set; }
    public string Alias { get; private set; }
}

public static class GameCenterManager
{
    public const int NotAvailable = 2;
    public static event Action<SA.Common.Models.Result> OnAuthFinished;
    public static GK_Player Player { get { return null; } }

    public static void Init()
    {
        var result = new SA.Common.Models.Result(new SA.Common.Models.Error(NotAvailable, "Game Center is not available on this platform"));
        ISN_Dispatcher.Post(() => OnAuthFinished?.Invoke(result));
    }
}
