/*
 * Implements the platform SDK calls on desktop without a native SDK. Init only logs, Login reports
 * success by emitting PC_Login_Success, and UserCenter shows a localized one-button dialog.
 * SwitchAccount does nothing, and Pay sends the given id to the server as iOS receipt data for
 * verification.
 */
using System;
using UnityEngine;


public class ValteTec_Windows : ValteTec_Base
{
    public override void Init()
    {
        SampleDebuger.LogGreen("ValteTec_Windows Init()");
    }

    public override void Login()
    {
        SampleDebuger.LogGreen("ValteTec_Windows Login()");
        Emit("PC_Login_Success");
    }

    public override void UserCenter()
    {
        SampleDebuger.LogGreen("ValteTec_Windows UserCenter()");
        ConfirmBoxData data=new ConfirmBoxData();
        data.title=LanguageMgr.Instance.GetText("UI_GC_Center_Title");
        data.content=LanguageMgr.Instance.GetText("UI_GC_Center_Text");
        UGuiManager.Instance.ShowDialogOne(data, null);
    }
    
    public override void SwitchAccount()
	{
	}

    static Action<Net.ReceiveMessage> gm;

    public override void Pay(string id)
    {
        Protocol.C2LVerifyPayPlatformIos req = new Protocol.C2LVerifyPayPlatformIos();
        req.receiptData = id;
        // The request is paired with its expected reply message, and the lambda reads that reply
        // as L2CVerifyPayPlatformIosResoult.
        Net.NetClient.Instance.Request(Protocol.MsgEnum.CLIENT_REQUEST_LOGIN_BUYITEM_IOS, req,
            Protocol.MsgEnum.LOGIN_ACK_CLIENT_VERIFYIOSPAY_RESOULT, (Net.ReceiveMessage res) =>
            {
                Protocol.L2CVerifyPayPlatformIosResoult resoult = res.Read<Protocol.L2CVerifyPayPlatformIosResoult>();

            });
    }
}
