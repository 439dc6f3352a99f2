/*
 * Routes the platform SDK calls of ValteTec_Base to native iOS functions. It converts Unity data
 * into the byte or string arguments those functions take and parses the native login reply into a
 * success or a failure.
 */
using UnityEngine;
using System.Runtime.InteropServices;



public class ValteTec_IOS:ValteTec_Base
{
	//自定义ios调用
	private const string SDK_DLL = "__Internal";

	[DllImport (SDK_DLL, EntryPoint="cInitGiantSdk")]
	static public extern void cInitGiantSdk();
	
	[DllImport (SDK_DLL, EntryPoint="cLoginGiant")]
	static public extern void cLoginGiant();
	
	[DllImport (SDK_DLL, EntryPoint="cSwitchAccount")]
	static public extern void cSwitchAccount();
	
	[DllImport (SDK_DLL, EntryPoint="cUserCenter")]
	static public extern void cUserCenter();
	
	[DllImport (SDK_DLL, EntryPoint="cCheckUserInfo")]
	static public extern void cCheckUserInfo();
	
	[DllImport (SDK_DLL, EntryPoint="cOpenBBs")]
	static public extern void cOpenBBs();
	
	[DllImport (SDK_DLL, EntryPoint="cBindAccount")]
	static public extern void cBindAccount();
	
	[DllImport (SDK_DLL, EntryPoint="cSaveImageToGallary")]
	static public extern void cSaveImageToGallary(byte[] data,int len);
	
	[DllImport (SDK_DLL, EntryPoint="cPasteText")]
	static public extern void cPasteText(string str);

	public override void Init()
   	{
		cInitGiantSdk();
	}
	
	public override void Login()
	{
		cLoginGiant();
	}
	
	public override void SwitchAccount()
	{
		cSwitchAccount();
	}

	public override void UserCenter()
	{
		cUserCenter();
	}

	public override void SaveImage(Texture2D image)
	{
		// Encodes at the default JPEG quality and passes the byte count alongside, then lets the
		// base class do its own handling.
		byte[] bytes=image.EncodeToJPG();
		int len=bytes.Length;
		cSaveImageToGallary(bytes,len);
		base.SaveImage(image);
	}

	public override void PasteText(string str)
	{
		cPasteText(str);
		base.PasteText(str);
	}

	public override void OnLoginResult(string msg)
	{
		// Expects userId;token, so 123;abc logs in user 123 with token abc and extra fields are
		// ignored. A reply without a semicolon, including an empty one, fails.
		string[] msgArray=msg.Split(';');
		if(msgArray.Length>1)
		{
			string userId = msgArray[0];
			string token = msgArray[1];
			OnLoginSuccess(userId, token);
		}
		else{
			OnLoginFailed();
		}
	}
}
