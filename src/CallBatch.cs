/*
 * Grants rewards from Batch offers and from a one-time App of the Day check, then shows a message
 * through the menu. On Android, Start checks for a known App of the Day install or a handler for
 * its link scheme. If one is found and the PlayerPrefs flag is unset, it shows a localized message
 * and gives 1000 currency_burgar plus no_ads_sbm through StoreInventory. Start then subscribes to
 * the Batch unlock events and starts the plugin with its API keys. Automatic offers show a message
 * picked by the CountryName preference and grant items for the offer's features and resources.
 * Both grant paths send SettingEnter with 3 to the menu manager.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System;
using UnityEngine.UI;
using Batch;
using Soomla.Store;

public class CallBatch : MonoBehaviour 
{
	public BatchPlugin BatchPlugin;

	public Text MessageText;
	public GameObject _MenuManager;
    void Start()
    {
        // The && short-circuits, so the Android Java calls in isAppTurboUnlockable run only on
        // Android. They run on every Android start, even after the flag is set.
        if (Application.platform == RuntimePlatform.Android && isAppTurboUnlockable())
        {
            // An unset flag reads as 0. It is set to 1 after the grant, so the grant happens once
            // per saved preferences.
            if (PlayerPrefs.GetInt("AppTurboOffer") == 0)
            {
                GetAppTurboOffer();
                PlayerPrefs.SetInt("AppTurboOffer", 1);
            }
        }

		BatchPlugin.Unlock.RedeemAutomaticOffer += BatchRedeemAutomaticOffer;
		BatchPlugin.Unlock.RedeemCodeSuccess += BatchRedeemCodeSuccess;
		BatchPlugin.Unlock.RedeemCodeFailed += BatchRedeemCodeFailed;

		Batch.Config config = new Batch.Config ();
		config.IOSAPIKey ="YOUR_BATCH_IOS_API_KEY";
		config.AndroidAPIKey = "YOUR_BATCH_ANDROID_API_KEY";
		this.BatchPlugin.StartPlugin (config);
	}
	
	
	
	/// <summary>
	/// AdditionalParameters must contain reward_message. For App of the Day offers it must also
	/// contain the key for the current country. A missing key makes the indexer throw
	/// KeyNotFoundException.
	/// </summary>
	void BatchRedeemAutomaticOffer (Offer offer)
	{
		Dictionary<string,string> additionalParams = offer.AdditionalParameters;
		
		string offer_msg =additionalParams["reward_message"];

		if(offer_msg.Contains("App of the Day"))
		{

			// CountryName picks the key: 5 reads france_message. A value outside 0 to 15 matches
			// no case, and the reward_message text is kept.
			switch (PlayerPrefs.GetInt ("CountryName")) {
			case 0:
				//default
				offer_msg =additionalParams["reward_message"];
				break;
			case 1:
				//"Germany":
				offer_msg =additionalParams["germany_message"];
				break;
			case 2:
				//"Brazil":
				offer_msg =additionalParams["brazil_message"];
				break;
			case 3:
				//"Denmark":
				offer_msg =additionalParams["denmark_message"];
				break;
			case 4:
				//"Finland":
				offer_msg =additionalParams["finland_message"];
				break;
			case 5:
				//"France":
				offer_msg =additionalParams["france_message"];
				break;
			case 6:
				//"Italy":
				offer_msg =additionalParams["italy_message"];
				break;
			case 7:
				//"Japan":
				offer_msg =additionalParams["japan_message"];
				break;
			case 8:
				//"Korea":
				offer_msg =additionalParams["korea_message"];
				break;
			case 9:
				//"Netherlands":
				offer_msg =additionalParams["netherlands_message"];
				break;
			case 10:
				//"Norway":
				offer_msg =additionalParams["norway_message"];
				break;
			case 11:
				//"Russia":
				offer_msg =additionalParams["russia_message"];
				break;
			case 12:
				//"Spain":
				offer_msg =additionalParams["spain_message"];
				break;
			case 13:
				//"Sweden":
				offer_msg =additionalParams["sweden_message"];
				break;
			case 14:
				//"Thailand":
				offer_msg =additionalParams["thailand_message"];
				break;
			case 15:
				//"Turkey":
				offer_msg =additionalParams["turkey_message"];
				break;
			}
		}
		else
		{
			offer_msg =additionalParams["reward_message"];
		}
		
		MessageText.text = offer_msg;

		// SendMessage calls SettingEnter with the argument 3 on the MonoBehaviours of that
		// GameObject.
		_MenuManager.SendMessage ("SettingEnter", 3);

		// Each feature grants one no_ads_sbm, whatever the feature is. Two features grant two.
		foreach(Feature feature in offer.Features)
		{
			StoreInventory.GiveItem("no_ads_sbm", 1);
		}
		// Every resource's quantity is added to currency_burgar. Resources of 500 and 250 give
		// 750.
		foreach(Resource resource in offer.Resources)
		{
			int exchange_quantity = resource.Quantity;
			
			StoreInventory.GiveItem("currency_burgar", exchange_quantity);
		}
	}
	
	/// <summary>
	/// Subscribed in Start but empty, so code redemptions show nothing and grant nothing here.
	/// </summary>
	void BatchRedeemCodeSuccess (string code, Offer offer)
	{
		
	}
	
	void BatchRedeemCodeFailed (string code, FailReason reason, CodeErrorInfo infos)
	{
		
	}

	/// <summary>
	/// Uses the same CountryName index as the automatic offer. An out-of-range value leaves
	/// MessageText unchanged, but the menu call and both grants still happen.
	/// </summary>
	void GetAppTurboOffer()
	{
		switch (PlayerPrefs.GetInt ("CountryName")) 
		{
		case 0:
			//default
			MessageText.text = "Premium version offered today thanks to App of the Day";
			break;
		case 1:
			//"Germany":
			MessageText.text = "Du hast jetzt die Pro-Version, dank App des Tages";
			break;
		case 2:
			//"Brazil":
			MessageText.text = "Agora, você tem a versão “Pro” graçasao App do Dia";
			break;
		case 3:
			//"Denmark":
			MessageText.text = "Du har nu pro-versionen, takketværeDagens App";
			break;
		case 4:
			//"Finland":
			MessageText.text = "Sinulla on nytpäivänsovelluksenansiosta Pro-versio";
			break;
		case 5:
			//"France":
			MessageText.text = "Vous avez maintenant la version PRO, grâce à App du Jour";
			break;
		case 6:
			//"Italy":
			MessageText.text = "Adessohai la versione PRO, graziead App del Giorno";
			break;
		case 7:
			//"Japan":
			MessageText.text = "本日のアプリで、 PROバージョンが入手できます！";
			break;
		case 8:
			//"Korea":
			MessageText.text = "당신은 ‘오늘의앱’을통해프로버 전의앱을받으셨습니다.";
			break;
		case 9:
			//"Netherlands":
			MessageText.text = "Je hebt nu de Pro-versie, dankzij App van de Dag";
			break;
		case 10:
			//"Norway":
			MessageText.text = "Du harnåproffutgaven, takketværeDagensapp";
			break;
		case 11:
			//"Russia":
			MessageText.text = "БлагодаряПриложениюднятеперь у васестьполнаяверсия";
			break;
		case 12:
			//"Spain":
			MessageText.text = "Ahoratienes la versión Pro, gracias a App delDía.";
			break;
		case 13:
			//"Sweden":
			MessageText.text = "Nu har du Pro-versionen, tackvareDagens App.";
			break;
		case 14:
			//"Thailand":
			MessageText.text = "You have now the Pro version, thanks to App of the Day";
			break;
		case 15:
			//"Turkey":
			MessageText.text = "Şimdi Pro versiyonunasahipsiniz, GününUygulamasısağolsun.";
			break;
		}
		
		_MenuManager.SendMessage ("SettingEnter", 3);

		//burgar
		StoreInventory.GiveItem("currency_burgar", 1000);

		//no ad
		StoreInventory.GiveItem("no_ads_sbm", 1);
		
		
	}
	
	
	bool isAppTurboUnlockable ()
	{
		// Package names are lowercased on both sides, so the match ignores case.
		string[] appTurboPackagesKnown = new string[] 
		{
			"com.appturbo.appturboCA2015".ToLower(),
			"com.appturbo.appoftheday2015".ToLower(),
			"com.appturbo.appofthenight".ToLower()
		};
		
		AndroidJavaClass PackageManager = new AndroidJavaClass("android.content.pm.PackageManager");
		AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activityObject = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
		
		int flagGetMetaData = PackageManager.GetStatic<int>("GET_META_DATA");
		AndroidJavaObject packageManager = activityObject.Call<AndroidJavaObject>("getPackageManager");
		AndroidJavaObject applicationInfoList = packageManager.Call<AndroidJavaObject>("getInstalledApplications", flagGetMetaData);
		int count = applicationInfoList.Call<int>("size");
		string packageName = null;
		
		for(int i = 0 ; i < count; i++)
		{
			AndroidJavaObject applicationInfo = applicationInfoList.Call<AndroidJavaObject>("get", i);
			// A package whose name cannot be read is logged and skipped. Finally disposes each
			// ApplicationInfo reference on every path, including the early return.
			try
			{
				packageName = applicationInfo.Get<string>("packageName").ToLower();
				foreach(string packageKnown in appTurboPackagesKnown)
				{
					if(packageName.Equals(packageKnown))
					{
						return true;
					}
				}
			}
			catch
			{
				Debug.Log("Skipping package with index: "+i);
			}
			finally
			{
				applicationInfo.Dispose();
			}
		}
		
		AndroidJavaClass Uri = new AndroidJavaClass("android.net.Uri");
		AndroidJavaClass Intent = new AndroidJavaClass("android.content.Intent");
		
		string ACTION_VIEW = Intent.GetStatic<string>("ACTION_VIEW");
		int FLAG_ACTIVITY_NEW_TASK = Intent.GetStatic<int>("FLAG_ACTIVITY_NEW_TASK");
		int flagDefaultOnly = PackageManager.GetStatic<int>("MATCH_DEFAULT_ONLY");
		
		AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent", ACTION_VIEW);
		// setFlags and setData change this intent. The objects they return are not used.
		intent.Call<AndroidJavaObject>("setFlags", FLAG_ACTIVITY_NEW_TASK);
		intent.Call<AndroidJavaObject>("setData", Uri.CallStatic<AndroidJavaObject>("parse", "appturbo://check"));
		
		// MATCH_DEFAULT_ONLY limits the query to activities that accept the default category. Any
		// match counts as unlockable.
		AndroidJavaObject resolveInfoList = packageManager.Call<AndroidJavaObject>("queryIntentActivities", intent, flagDefaultOnly);
		count = resolveInfoList.Call<int>("size");
		
		return count>0;
	}
}
