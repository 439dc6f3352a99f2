/*
 * Sends the text typed into the input field as a chat message on the GM channel. Clicking the mask
 * hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using Protocol;
using Net;
public class UIGMCommand : MonoBehaviour
{
    public RectTransform rectTrans;
    public RectTransform rectMask;
    public Button sendButton;
    public InputField inputGMCommand;

    public void MaskClick()
    {
        rectTrans.gameObject.SetActive(false);
    }

    public void SendGMCommand()
    {
        // An empty field shows a prompt and sends nothing.
        if (string.IsNullOrEmpty(inputGMCommand.text))
        {
            FloatTextMgr.Instance.NewText(LanguageMgr.Instance.GetText("UIGMCommand_Desc"), 25, Color.white);
            return;
        }

        C2GRequestChat msg = new C2GRequestChat();
        // This is a text message, so the voice fields stay blank. The field is not cleared
        // afterwards, so pressing send again sends the same command again.
        msg.channel = (byte)ChatChannelType.ChatChannel_GM;
        msg.chattype = 0;
        msg.voiceid = string.Empty;
        msg.voicetime = 0;
        msg.content = inputGMCommand.text;
        NetClient.Instance.Send(MsgEnum.CLIENT_REQUEST_CHAT, msg);
    }
}
