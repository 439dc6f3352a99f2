/*
 * Game Center and StoreKit adapter for iOS. Init subscribes once to transaction events and loads
 * the store, and Pay starts a purchase. A screen mask shows from transaction start; on purchase or
 * restore the receipt goes to the server and the mask is hidden when the server's ack arrives.
 * Login first reports the account cached in PlayerPrefs and then authenticates with Game Center. A
 * different Game Center id replaces the cached one, after asking the player if one was already
 * cached. Each login result is emitted as a "GameCenter_Login_Success" event.
 */
using System;





/// <summary>
/// Game Center handler.
/// </summary>
public class ValteTec_GC : ValteTec_IOS
{
	static Action<Net.ReceiveMessage> gk;
	string _playerId = string.Empty;


	/// <summary>
	/// Guards Init so the store event handlers are added only once.
	/// </summary>
	private bool IsInitialized;

	public override void Init()
	{
		if(!IsInitialized)
		{
			IOSInAppPurchaseManager.OnTransactionStarted += OnTransactionStarted;
			IOSInAppPurchaseManager.OnTransactionComplete += OnTransactionComplete;	

			IsInitialized = true;

			IOSInAppPurchaseManager.Instance.LoadStore(false);

		}
	}


    public override void Pay(string id)
	{
		IOSInAppPurchaseManager.Instance.BuyProduct(id);
	}
	

	private  void OnTransactionStarted(string result)
	{
		SampleDebuger.Log("OnTransactionStarted result " + result);
        ScreenMask.Instance.Show(10, null);
	}

   

    private void OnTransactionComplete(IOSStoreKitResult result)
	{
		ISN_Logger.Log("OnTransactionComplete: " + result.ProductIdentifier);



		ISN_Logger.Log("OnTransactionComplete: state: " + result.State);
		switch(result.State) {
		case InAppPurchaseState.Purchased:
		case InAppPurchaseState.Restored:

			// Purchased and Restored both send the receipt. The ack handler hides the mask
			// whatever the reply contains.
			Protocol.C2LVerifyPayPlatformIos req = new Protocol.C2LVerifyPayPlatformIos();
            req.receiptData = result.Receipt;
			Net.NetClient.Instance.Request(
			    Protocol.MsgEnum.CLIENT_REQUEST_LOGIN_BUYITEM_IOS,
			  req, 
			    Protocol.MsgEnum.LOGIN_ACK_CLIENT_VERIFYIOSPAY_RESOULT,
			    (Net.ReceiveMessage res) =>
			    {
                    Protocol.L2CVerifyPayPlatformIosResoult ackData = res.Read<Protocol.L2CVerifyPayPlatformIosResoult>();
                    ScreenMask.Instance.Hide();
			    });
			break;

		case InAppPurchaseState.Deferred:
			break;

		case InAppPurchaseState.Failed:
			ISN_Logger.Log("Transaction failed with error, code: " + result.Error.Code);
			ISN_Logger.Log("Transaction failed with error, description: " + result.Error.Message);
			break;	
		}



		
		// A popup follows every state: the error popup for Failed, and a product and state summary
		// otherwise, Purchased and Deferred included.
		if(result.State == InAppPurchaseState.Failed) {
			IOSNativePopUpManager.showMessage("Transaction Failed", "Error code: " + result.Error.Code + "\n" + "Error description:" +  result.Error.Message);
		} else {
			IOSNativePopUpManager.showMessage("Store Kit Response", "product " + result.ProductIdentifier + " state: " + result.State);
		}
	}

	public override void Login()
    {
        // A cached id is reported at once, before authentication completes, so OnLoginResult can
        // run twice in one login when the authenticated id differs.
        _playerId = UnityEngine.PlayerPrefs.GetString("GC_ACCOUNT");
        if (!string.IsNullOrEmpty(_playerId))
        {
            OnLoginResult(_playerId);
        }
        // Removing before adding keeps repeated Login calls from registering the handler twice.
        GameCenterManager.OnAuthFinished -= OnAuthFinished;
        GameCenterManager.OnAuthFinished += OnAuthFinished;
        GameCenterManager.Init();
    }

    void OnAuthFinished(SA.Common.Models.Result res)
    {
        if (res.IsSucceeded)
        {
            // For example, a player id "G:123" becomes "gcid123"; this form is what gets cached
            // and emitted.
            string gcid = GameCenterManager.Player.Id.Replace("G:","gcid");
            // Matching ids end here, since Login already reported the cached id.
            if (_playerId != gcid)
            {
                // The dialog appears only when a different account was cached; declining keeps the
                // old id.
                if (!string.IsNullOrEmpty(_playerId))
                {
                    ConfirmBoxData data = new ConfirmBoxData();
                    data.content = LanguageMgr.Instance.GetText("检测到有新账号登录，是否切换账号？");
                    UGuiManager.Instance.ShowDialogTwo(
                        data,
                        () =>
                        {
                            onNewIDLogined(gcid);
                        },
                        null
                        );
                }
                else
                {
                    onNewIDLogined(gcid);
                }
            }

        }
        else
        {
            // Failed authentication calls Init again, so retries continue for as long as
            // authentication keeps failing.
            GameCenterManager.Init();
        }
    }

    private void onNewIDLogined(string id)
    {
        // Persisting the id and alias lets the next Login report this account immediately.
        UnityEngine.PlayerPrefs.SetString("GC_ACCOUNT", id);
        UnityEngine.PlayerPrefs.SetString("nickName", GameCenterManager.Player.Alias);
        _playerId = id;
        OnLoginResult(_playerId);
    }

    public override void SwitchAccount()
    {
        ConfirmBoxData data = new ConfirmBoxData();

        data.title = LanguageMgr.Instance.GetText("text_gc_account_change");
        data.content = LanguageMgr.Instance.GetText("text_gc_account_chage_title");

        UGuiManager.Instance.ShowDialogOne(data,null);

        
    }

	public override void UserCenter()
	{
		SampleDebuger.LogGreen("ValteTec_GC UserCenter()");
		ConfirmBoxData data = new ConfirmBoxData();
		
		data.title = LanguageMgr.Instance.GetText("gc_user_center_title");
		data.content = LanguageMgr.Instance.GetText("gc_user_center_text");
		
		UGuiManager.Instance.ShowDialogOne(data, null);
		
	}


    public override void OnLoginResult(string id)
    {
        SampleDebuger.Log("ValteTec_GC player " + id);
        // The second element fills the token slot with a fixed string.
        Emit("GameCenter_Login_Success", new string[] { id, "gcpwpwpw" });
    }
}
