/*
 * Sets up the social sharing SDK and shares achievements. Start names the scene object that
 * receives SDK callbacks, opens the SDK with a per-platform app key, then registers credentials
 * for each sharing service, with more services on Android than on iOS. ShowShareMenu builds the
 * share content for one achievement and sends the outcome to ShareResultHandler, which only logs
 * it. Both public actions do nothing for the two Android store builds checked against ShopManager.
 */
using UnityEngine;
using System;
using System.Collections;

using cn.sharesdk.unity3d;

public class ShareTalent : MonoBehaviour 
{
	const string 	g_strOurWebsiteUrl = "http://games.example/coinfactory/mobile.shtml";
	
	void Start () 
	{
		// This must match the object's hierarchy path for share results to come back to
		// ShareResultHandler.
		ShareSDK.setCallbackObjectName ("UI Root (2D)/Camera/ShareSuite");
		if (Application.platform == RuntimePlatform.Android)
		{
			ShareSDK.open ("YOUR_SHARESDK_ANDROID_APP_KEY");
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			ShareSDK.open ("YOUR_SHARESDK_IOS_APP_KEY");
		}
		// On other platforms, such as the editor, neither branch runs, so the SDK is not opened
		// and no service is configured.
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			Hashtable config = new Hashtable ();
			config.Add ("app_key", "YOUR_WEIBO_IOS_APP_KEY");
			config.Add ("app_secret", "YOUR_WEIBO_IOS_APP_SECRET");
			config.Add ("redirect_uri", g_strOurWebsiteUrl);
			ShareSDK.setPlatformConfig (PlatformType.SinaWeibo, config);
			// Each service gets a fresh table with its own set of keys; both chat targets share
			// the same table.
			config = new Hashtable ();
			config.Add ("app_id", "YOUR_WECHAT_IOS_APP_ID");
			//weixinCircle wechat
			ShareSDK.setPlatformConfig (PlatformType.WeChat, config);
			ShareSDK.setPlatformConfig (PlatformType.WeChatMoments, config);
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			Hashtable config = new Hashtable ();
			config.Add ("app_key", "YOUR_WEIBO_ANDROID_APP_KEY");
			config.Add ("app_secret", "YOUR_WEIBO_ANDROID_APP_SECRET");
			config.Add ("redirect_uri", g_strOurWebsiteUrl);
			ShareSDK.setPlatformConfig (PlatformType.SinaWeibo, config);
			
			config = new Hashtable ();
			config.Add ("app_id", "YOUR_WEIBO_ANDROID_APP_KEY");
			config.Add ("app_key", "YOUR_WEIBO_ANDROID_APP_SECRET");
			ShareSDK.setPlatformConfig (PlatformType.TencentWeibo, config);
			
			config = new Hashtable ();
			config.Add ("app_id", "YOUR_WECHAT_ANDROID_APP_ID");
			//weixinCircle wechat
			ShareSDK.setPlatformConfig (PlatformType.WeChat, config);
			ShareSDK.setPlatformConfig (PlatformType.WeChatMoments, config);
			
			config = new Hashtable ();
			config.Add ("app_id", "YOUR_DOUBAN_APP_ID");
			config.Add ("app_key", "YOUR_DOUBAN_APP_KEY");
			config.Add ("secret_key", "YOUR_DOUBAN_SECRET_KEY");
			ShareSDK.setPlatformConfig (PlatformType.Douban, config);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	/// <summary>
	/// nIndex selects the achievement whose name and share text fill the content.
	/// </summary>
	public void ShowShareMenu (int nIndex)
	{
		if ((ShopManager.s_ActiveType == ShopManager.PlatformType.Andriod_Google) ||
			(ShopManager.s_ActiveType == ShopManager.PlatformType.Andriod_SM))
		{
			return ;
		}
		Hashtable content = new Hashtable();
		content["content"] = AchievementDataFile.GetData()[nIndex].strShareFinishedFeeling;
		content["image"] = "http://bbs.games.example/data/attachment/forum/share.jpg";
		content["title"] = AchievementDataFile.GetData()[nIndex].strName;		//分享标题
		content["description"] = AchievementDataFile.GetData()[nIndex].strShareFinishedFeeling;	//分享文本
		content["url"] = g_strOurWebsiteUrl;	//网友点击信息后，跳转的网页.能跳转到官方网页才ok，否则分享失败。
		content["type"] = Convert.ToString(5); 				//	分享类型：分享类型： 1为text、2为image、3为webpage、4为app、5为auto
		content["siteUrl"] = g_strOurWebsiteUrl;	//如果分享的类型是webpage，需要加入此参数地址跳转到网站，否则分享失败。
		content["site"] = "GameSite";
		content["musicUrl"] = string.Empty;

		ShareResultEvent result = new ShareResultEvent (ShareResultHandler);
		ShareSDK.showShareMenu (null, content, 100, 100, MenuArrowDirection.Left, result);
		Debug.Log ("showShareMenu is Active!");
	}

  /// <summary>
  /// Logs the shared info as JSON on success and the error code and message on failure.
  /// </summary>
  void ShareResultHandler (ResponseState state,PlatformType type,Hashtable shareInfo,Hashtable error,bool end )
      {
          if (state == ResponseState.Success)
          {
                  print ("share result :");
                  print (MiniJSON.jsonEncode(shareInfo));
          }else if(state == ResponseState.Fail){
            print ("fail! error code = " + error["error_code"] + "; error msg = " + error["error_msg"]);
          }else if(state == ResponseState.Cancel){
            print ("cancel !");
 
          }
 
      }
	
	/// <summary>
	/// Opens the game's site in the system browser unless one of the excluded store builds is
	/// active.
	/// </summary>
	public void OpenURL ()
	{
		if ((ShopManager.s_ActiveType == ShopManager.PlatformType.Andriod_Google) ||
			(ShopManager.s_ActiveType == ShopManager.PlatformType.Andriod_SM))
		{
			return ;
		}
		Application.OpenURL (g_strOurWebsiteUrl);
	}
}
