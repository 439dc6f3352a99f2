/*
 * Exercises the platform-facing features end to end: voice chat recording and playback, sharing
 * and its QR code, the music setting as the sound engine sees it, and a purchase. Most of the
 * tests log in to a TestServer and open panels from the main menu, while the others start the
 * login level bare. Press sends pointer-down or pointer-up straight to a control, for buttons that
 * act on being held rather than clicked. LastFloatingText reads the newest floating message as the
 * feedback of the step just taken.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class PlatformTests
{
    static string LastFloatingText()
    {
        // The last FloatTextBox in hierarchy order is the newest one; with none on screen this
        // gives null, so the comparison fails instead of throwing.
        FloatTextBox box = UGuiManager.Instance.rootNode.transform.GetComponentsInChildren<FloatTextBox>().LastOrDefault();
        return box != null ? box.content.text : null;
    }

    /// <summary>
    /// The event data is built with no EventSystem. ExecuteEvents calls the matching handler on the
    /// object directly, with no raycast or input module involved.
    /// </summary>
    static void Press(GameObject go, bool down)
    {
        if (down) ExecuteEvents.Execute(go, new PointerEventData(null), ExecuteEvents.pointerDownHandler);
        else ExecuteEvents.Execute(go, new PointerEventData(null), ExecuteEvents.pointerUpHandler);
    }

    [Fact]
    public void AVoiceMessageIsRecordedUploadedSentHeardAndPlayed()
    {
        using (var test = new TestServer())
        {
            // GuideCount 1 makes Melee go to battle rather than to the guide.
            test.Server.CreateAccount("abc", "111").GuideCount = 1;
            TestServer.LogIn();
            Hand.Click(Hand.Find("UI_MainMenu(Clone)").transform.Find("Melee").gameObject);
            GameObject hud = null;
            Assert.True(Hand.Live(() => (hud = GameObject.Find("UI_BattleMain(Clone)")) != null));
            Hand.Click(hud.transform.Find("Voice").gameObject);
            GameObject panel = Hand.Find("UI_VoiceChat(Clone)");
            Player.Step();

            // Held for two seconds: released before the countdown ends, the recording stops and goes up.
            Press(panel.transform.Find("Talk").gameObject, true);
            // Sixty steps are two seconds at the rate the Timer test relies on (15 steps per half
            // second). That matches the 2f VoiceTime checked after release.
            Player.Step(60);
            Assert.True(panel.transform.Find("Recording").gameObject.activeSelf);
            Press(panel.transform.Find("Talk").gameObject, false);
            Assert.True(Hand.Live(() => test.Server.LastChat != null));
            GameServer.ChatLine line = test.Server.LastChat;
            Assert.Equal(3, line.Channel);
            Assert.Equal(1, line.ChatType);
            Assert.Equal(2f, line.VoiceTime);
            Assert.StartsWith("file://", line.VoiceId);

            // The relay (3065) comes back: the sender's name shows and the downloaded file plays to its end.
            GameObject playing = panel.transform.Find("Playing").gameObject;
            // Playing turns on when the relayed line comes back and off again when the file ends,
            // which is what the later wait on !activeSelf catches.
            Assert.True(Hand.Live(() => playing.activeSelf));
            Assert.Equal(line.Name, panel.transform.Find("Playing/Name").GetComponent<Text>().text);
            Assert.True(VoiceChat.voice.IsGCloudFileExist(line.VoiceId));
            Assert.True(Hand.Live(() => !playing.activeSelf));
            // Once playback is over, both flags are back at rest, so the next press can record
            // again.
            Assert.True(SoundMsg.CanRecord);
            Assert.False(SoundMsg.IsLoading);
        }
    }

    [Fact]
    public void ARecordingTooShortFailsAndFreesTheButton()
    {
        // No server is needed: the panel is opened directly over the login level.
        Player.Start("login");
        GameObject panel = UGuiManager.Instance.Open("Battle/UI_VoiceChat");
        Player.Step();
        Press(panel.transform.Find("Talk").gameObject, true);
        // Three steps are a tenth of a second, which the test relies on being too short to keep.
        Player.Step(3);
        Press(panel.transform.Find("Talk").gameObject, false);
        Player.Step(3);
        Assert.False(panel.transform.Find("Recording").gameObject.activeSelf);
        Assert.True(SoundMsg.CanRecord);
        Assert.False(SoundMsg.IsLoading);
    }

    [Fact]
    public void AShareReportsSuccessWithTheUrlFromLua()
    {
        using (var test = new TestServer())
        {
            TestServer.LogIn();
            Hand.Click(Hand.Find("UI_MainMenu(Clone)").transform.Find("Share").gameObject);
            GameObject panel = Hand.Find("UI_Share(Clone)");
            Player.Step();
            Hand.Click(panel.transform.Find("Share").gameObject);
            Player.Step(2);
            // The expected url is taken from the Lua table at run time, so it follows whatever
            // GetUrl in the loaded Lua returns.
            string url = LuaManager.Instance.GetTable("gUISharePanel").CallFunction("GetUrl") as string;
            Assert.Equal(url, panel.GetComponent<ShareUtil>().webUrl);
            Assert.Equal(LanguageMgr.Instance.GetText("ShareUtil_SuccessFully"), LastFloatingText());
            // The share's record is taken from the last line of shares.log in the persistent data
            // path, where the url has to appear as a JSON "url" member.
            string shared = System.IO.File.ReadLines(System.IO.Path.Combine(Application.persistentDataPath, "shares.log")).Last();
            Assert.Contains("\"url\":\"" + url + "\"", shared);
        }
    }

    [Fact]
    public void TheQrImageDecodesBackToItsContent()
    {
        using (var test = new TestServer())
        {
            TestServer.LogIn();
            Hand.Click(Hand.Find("UI_MainMenu(Clone)").transform.Find("Share").gameObject);
            Transform qr = Hand.Find("UI_Share(Clone)").transform.Find("QRCode");
            Player.Step(2);
            var image = (Texture2D)qr.Find("Image").GetComponent<RawImage>().texture;
            Color32[] pixels = image.GetPixels32();
            int w = image.width, h = image.height;
            // RGBA32 expects one flat array with four bytes per pixel, in r, g, b, a order.
            var rgba = new byte[w * h * 4];
            for (int y = 0; y < h; y++)        // the texture's rows run bottom up; the reader's top down
                for (int x = 0; x < w; x++)
                {
                    // For an image 100 pixels high, reader row 0 takes texture row 99, and row 99
                    // takes texture row 0.
                    Color32 c = pixels[(h - 1 - y) * w + x];
                    int i = (y * w + x) * 4;
                    rgba[i] = c.r; rgba[i + 1] = c.g; rgba[i + 2] = c.b; rgba[i + 3] = c.a;
                }
            var source = new ZXing.RGBLuminanceSource(rgba, w, h, ZXing.RGBLuminanceSource.BitmapFormat.RGBA32);
            ZXing.Result result = new ZXing.BarcodeReaderGeneric().Decode(source);
            // result?.Text gives null when nothing decodes, so an unreadable image fails against
            // the shown url instead of throwing.
            Assert.Equal(qr.Find("Url").GetComponent<Text>().text, result?.Text);

            Hand.Click(qr.Find("SaveImage").gameObject);
            Assert.Equal(LanguageMgr.Instance.GetText("ValteTec_Base_SaveImageText"), LastFloatingText());
        }
    }

    [Fact]
    public void TheMusicToggleReachesTheSoundEngine()
    {
        Player.Start("login");
        Player.Step();
        // Music is forced on first, so the click is a known switch to off and Music_Volume has to
        // read 0.
        ClientConfig.IsMusicOn = true;
        Hand.Click(Hand.Find("Settings"));
        GameObject panel = Hand.Find("UI_GameSetting(Clone)");
        Hand.Click(panel.transform.Find("Music").gameObject);
        Hand.Click(panel.transform.Find("Close").gameObject);
        int type = 0;
        Assert.Equal(AKRESULT.AK_Success, AkSoundEngine.GetRTPCValue("Music_Volume", null, 0, out float volume, ref type));
        Assert.Equal(0f, volume);
        Assert.Equal(AKRESULT.AK_Success, AkSoundEngine.GetRTPCValue("Sound_Volume", null, 0, out volume, ref type));
        // The sound setting is left untouched, so its volume has to match IsSoundOn: 100 when on,
        // 0 when off.
        Assert.Equal(ClientConfig.IsSoundOn ? 100f : 0f, volume);
    }

    [Fact]
    public void APurchaseIsRefused()
    {
        using (var test = new TestServer())
        {
            TestServer.LogIn();
            // The balance is read beforehand, so the check is that the refused payment leaves it
            // unchanged, whatever it was.
            uint diamonds = test.Server.GetAccount("abc").Diamond;
            ValteTecManager.Instance.Pay("diamond_60");
            // The wait ends on the server's count of refused receipts; the product id it recorded
            // is checked next.
            Assert.True(Hand.Live(() => test.Server.GetAccount("abc").RefusedReceipts == 1));
            Assert.Equal("diamond_60", test.Server.LastReceipt);
            Assert.Equal(diamonds, test.Server.GetAccount("abc").Diamond);
        }
    }
}
