/*
 * Drives social sharing through the ShareSDK component on the same object. Awake publishes the
 * latest instance as Instance, Start registers handlers for auth, share, user info, friend list
 * and follow results, and ShareToApp builds a webpage share and opens the platform picker. Every
 * handler branches on the response state, logging success, failure (with the stack and msg entries
 * of the result) or cancel. Only a successful share also shows a localized floating message.
 */
using System.Collections;
using UnityEngine;
using cn.sharesdk.unity3d;


public class ShareUtil : MonoBehaviour {
	
	private ShareSDK ssdk;
    private static ShareUtil _instance;

	//以下参数根据实际情况动态更新
	public string imageUrl;
	public string webUrl;
	public string shareTitle;
	public string shareContent;
    public string shareDesc;


	//初始化
    public static ShareUtil Instance
    {
        get { return _instance; }
    }
    void Awake()
    {
        // Each Awake overwrites the static, so with several instances the one awakened last is
        // returned.
        _instance = this;
    }

	void Start () 
	{
		// Requires a ShareSDK component on this same object, and ShareToApp needs Start to have
		// run first so that ssdk is set.
		ssdk = this.gameObject.GetComponent<ShareSDK>();
		//授权监听
		ssdk.authHandler=OnAuthResultHandler;
		
		//分享内容监听
		ssdk.shareHandler=OnShareResultHandler;

		//获取用户资料监听
		ssdk.showUserHandler=OnGetUserInfoResultHandler;
		
		//获取好友列表监听
		ssdk.getFriendsHandler=OnGetFriendsResultHandler;
		
		//关注用户监听
		ssdk.followFriendHandler=OnFollowFriendResultHandler;

	}

	//根据提议调整App
	public void ShareToApp()
    {
		ShareContent content = new ShareContent();
        // The link is fetched fresh from the Lua GetUrl function of the gUISharePanel table on
        // every share. It is written back into the public webUrl field, replacing any inspector
        // value, and is then used as the title, site and content URL.
        webUrl = LuaManager.Instance.GetTable("gUISharePanel").CallFunction("GetUrl").ToString();
        content.SetText(shareContent);
        content.SetImageUrl(imageUrl);
		content.SetTitle(shareTitle);
		content.SetTitleUrl(webUrl);
		content.SetSite(shareTitle);
		content.SetSiteUrl(webUrl);
		content.SetUrl(webUrl);
		content.SetComment("test description");
		content.SetShareType(ContentType.Webpage);
        // Passes null as the platform list and 100, 100 as the picker's two position arguments.
        ssdk.ShowPlatformList(null, content, 100, 100);
	}

	//授权返回监听
	void OnAuthResultHandler (int reqID, ResponseState state, PlatformType type, Hashtable result) {
		if(state == ResponseState.Success)
		{
			print ("authorize success !Platform :"+type);
		}
		else if(state == ResponseState.Fail)
		{
			
			print ("fail! throwable stack = "+result["stack"]+"; error msg = "+result["msg"]);
		}
		else if(state == ResponseState.Cancel) 
		{ 
			print ("cancel !");
		}
	}
	
	//获取用户资料返回监听
	void OnGetUserInfoResultHandler (int reqID, ResponseState state, PlatformType type, Hashtable result) {
		if (state == ResponseState.Success)
		{
			print ("get user info result :");
			print (MiniJSON.jsonEncode(result));
			print ("Get userInfo success !Platform :"+type);
		}
		else if(state == ResponseState.Fail)
		{
			print ("fail! throwable stack = "+result["stack"]+"; error msg = "+result["msg"]);
		}
		else if(state == ResponseState.Cancel) 
		{ 
			print ("cancel !");
		}
	}
	
	//分享返回监听
	void OnShareResultHandler (int reqID, ResponseState state, PlatformType type, Hashtable result) {
		if (state == ResponseState.Success)
		{
			print ("share successfully - share result :");
			print (MiniJSON.jsonEncode(result));
            // The floating message text comes from the ShareUtil_SuccessFully language key.
            FloatTextMgr.Instance.NewText(LanguageMgr.Instance.GetText("ShareUtil_SuccessFully"), 20, Color.white);
		}
		else if(state == ResponseState.Fail)
		{
			print ("fail! throwable stack = "+result["stack"]+"; error msg = "+result["msg"]);
		}
		else if(state == ResponseState.Cancel) 
		{ 
			print ("cancel !");
		}
	}
	
	//获取好友列表返回监听
	void OnGetFriendsResultHandler (int reqID, ResponseState state, PlatformType type, Hashtable result) {
		if (state == ResponseState.Success)
		{
			print ("get friend list result :");
			print (MiniJSON.jsonEncode(result));
		}
		else if(state == ResponseState.Fail)
		{
			print ("fail! throwable stack = "+result["stack"]+"; error msg = "+result["msg"]);
		}
		else if(state == ResponseState.Cancel) 
		{ 
			print ("cancel !");
		}
	}
	
	//关注返回监听
	void OnFollowFriendResultHandler (int reqID, ResponseState state, PlatformType type, Hashtable result) {
		if (state == ResponseState.Success) 
		{
			print("Follow friend successfully !");
		}
		else if(state == ResponseState.Fail)
		{
			print ("fail! throwable stack = "+result["stack"]+"; error msg = "+result["msg"]);
		}
		else if(state == ResponseState.Cancel) 
		{ 
			print ("cancel !");
		}
	}

}
