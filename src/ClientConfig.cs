/*
 * Seven settings live in static properties that the static constructor fills from PlayerPrefs on
 * first use of the class, each under a "ClientConfig." key with a default when the key is absent.
 * Save writes all seven back under the same keys, so a renamed key in one place and not the other
 * loses that setting.
 */
using UnityEngine;

/// <summary>
/// The player's settings and last login. Changes apply at once; Save writes them to PlayerPrefs,
/// from where the next start reads them.
/// </summary>
public static class ClientConfig
{
    public static ulong AccountID { get; set; }
    public static int ServerIndex { get; set; }
    public static float ScreenDragSpeed { get; set; }
    public static float ScreenInertia { get; set; }
    public static bool IsMusicOn { get; set; }
    public static bool IsSoundOn { get; set; }
    public static bool IsAttackLineOn { get; set; }

    static ClientConfig()
    {
        ulong accountId;
        // Stored as a string because PlayerPrefs has no 64-bit integer. Text that fails to parse
        // leaves accountId at 0.
        ulong.TryParse(PlayerPrefs.GetString("ClientConfig.AccountID", "0"), out accountId);
        AccountID = accountId;
        ServerIndex = PlayerPrefs.GetInt("ClientConfig.ServerIndex", 0);
        // The defaults are CameraMove's own smooth and MOVE_RATE.
        ScreenDragSpeed = PlayerPrefs.GetFloat("ClientConfig.ScreenDragSpeed", 0.1f);
        ScreenInertia = PlayerPrefs.GetFloat("ClientConfig.ScreenInertia", 0.96f);
        // Booleans are stored as ints, and only exactly 1 reads as true, so a stored 2 means off.
        IsMusicOn = PlayerPrefs.GetInt("ClientConfig.IsMusicOn", 1) == 1;
        IsSoundOn = PlayerPrefs.GetInt("ClientConfig.IsSoundOn", 1) == 1;
        IsAttackLineOn = PlayerPrefs.GetInt("ClientConfig.IsAttackLineOn", 1) == 1;
    }

    public static void Save()
    {
        PlayerPrefs.SetString("ClientConfig.AccountID", AccountID.ToString());
        PlayerPrefs.SetInt("ClientConfig.ServerIndex", ServerIndex);
        PlayerPrefs.SetFloat("ClientConfig.ScreenDragSpeed", ScreenDragSpeed);
        PlayerPrefs.SetFloat("ClientConfig.ScreenInertia", ScreenInertia);
        PlayerPrefs.SetInt("ClientConfig.IsMusicOn", IsMusicOn ? 1 : 0);
        PlayerPrefs.SetInt("ClientConfig.IsSoundOn", IsSoundOn ? 1 : 0);
        PlayerPrefs.SetInt("ClientConfig.IsAttackLineOn", IsAttackLineOn ? 1 : 0);
        // Flushes to disk now rather than when the application quits.
        PlayerPrefs.Save();
    }
}
