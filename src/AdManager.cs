using UnityEngine;
using System.Collections.Generic;

public class AdManager {
    private static AdManager instance;
    private RevMob revmob;
    public bool isAmazonVersion = false;
    public string appVersion = "1.0";
    public bool adEnabled = true;
    private Dictionary<string, string> REVMOB_APP_IDS = new Dictionary<string, string> ();
    private string androidAppIdRevMobAmazon = "YOUR_REVMOB_ANDROID_AMAZON_APP_ID";
    private string androidAppIdRevMobPlay = "YOUR_REVMOB_ANDROID_PLAY_APP_ID";
    private string iosAppIdRevMob = "YOUR_REVMOB_IOS_APP_ID";
    private string androidAppTokenPH = "YOUR_UPSIGHT_ANDROID_APP_TOKEN";
    private string androidAppSecretPH = "YOUR_UPSIGHT_ANDROID_APP_SECRET";
    private string iosAppTokenPH = "YOUR_UPSIGHT_IOS_APP_TOKEN";
    private string iosAppSecretPH = "YOUR_UPSIGHT_IOS_APP_SECRET";
    private string androidAppTokenAmazonCB = "YOUR_CHARTBOOST_ANDROID_AMAZON_APP_ID";
    private string androidAppSignatureAmazonCB = "YOUR_CHARTBOOST_ANDROID_AMAZON_APP_SIGNATURE";
    private string androidAppTokenCB = "YOUR_CHARTBOOST_ANDROID_APP_ID";
    private string androidAppSignatureCB = "YOUR_CHARTBOOST_ANDROID_APP_SIGNATURE";
    private string iosAppTokenCB = "YOUR_CHARTBOOST_IOS_APP_ID";
    private string iosAppSignatureCB = "YOUR_CHARTBOOST_IOS_APP_SIGNATURE";
    private string androidLBSectionID = "YOUR_LEADBOLT_ANDROID_SECTION_ID";
    private string iosLBSectionID = "YOUR_LEADBOLT_IOS_SECTION_ID";
    private string androidLBWebBannerSectionID = "YOUR_LEADBOLT_ANDROID_WEB_BANNER_SECTION_ID";
    private string iosLBWebBannerSectionID = "YOUR_LEADBOLT_IOS_WEB_BANNER_SECTION_ID";
    public string amazonAdColonyAppID = "YOUR_ADCOLONY_AMAZON_APP_ID";
    public string amazonAdColonyZoneId = "YOUR_ADCOLONY_AMAZON_ZONE_ID";
    public string androidAdColonyAppID = "YOUR_ADCOLONY_ANDROID_APP_ID";
    public string androidAdColonyZoneId = "YOUR_ADCOLONY_ANDROID_ZONE_ID";
    public string iosAdColonyAppID = "YOUR_ADCOLONY_IOS_APP_ID";
    public string iosAdColonyZoneId = "YOUR_ADCOLONY_IOS_ZONE_ID";


    public string androidAppNextPlacementLaunch = "YOUR_APPNEXT_ANDROID_LAUNCH_PLACEMENT_ID";
    public string androidAppNextPlacementMoreApps = "YOUR_APPNEXT_ANDROID_MORE_APPS_PLACEMENT_ID";
    public string iosAppNextPlacementLaunch = "YOUR_APPNEXT_IOS_LAUNCH_PLACEMENT_ID";
    public string iosAppNextPlacementMoreApps = "YOUR_APPNEXT_IOS_MORE_APPS_PLACEMENT_ID";

	string applovinKey = "YOUR_APPLOVIN_SDK_KEY";
    public AdManager () {
        if (!adEnabled) {
            return;
        }
#if UNITY_ANDROID
        REVMOB_APP_IDS.Add ("Android", isAmazonVersion ? androidAppIdRevMobAmazon : androidAppIdRevMobPlay);
        REVMOB_APP_IDS.Add ("IOS", iosAppIdRevMob);
        revmob = RevMob.Start (REVMOB_APP_IDS);
        Chartboost.CBBinding.init (isAmazonVersion ? androidAppTokenAmazonCB : androidAppTokenCB, isAmazonVersion ? androidAppSignatureAmazonCB : androidAppSignatureCB);
        Upsight.init (androidAppTokenPH, androidAppSecretPH, null);
        AdColony.Configure (appVersion, isAmazonVersion ? amazonAdColonyAppID : androidAdColonyAppID, new string[] { isAmazonVersion ? amazonAdColonyZoneId : androidAdColonyZoneId });
#elif UNITY_IOS
#endif
        Chartboost.CBBinding.cacheInterstitial (null);
		AppLovin.InitializeSdk();
		AppLovin.PreloadInterstitial();
        Upsight.requestAppOpen ();
    
    }
    public static AdManager getInstance {
        get {
            if (instance == null) {
                instance = new AdManager ();
            }
            return instance;
        }
    }
    public void ShowPlayHavenPlacement ( string placement, int percentage = 100) {
        if (!adEnabled) {
            return;
        }
        int randomValue = UnityEngine.Random.Range (1, 101);
        if (randomValue <= percentage) {
            Upsight.sendContentRequest (placement, true, true, null);
        }
    }
    public void ShowRevMobFullScreen ( int percentage = 100) {
        if (!adEnabled) {
            return;
        }
        int randomValue = UnityEngine.Random.Range (1, 101);
        if (randomValue <= percentage && revmob != null) {
            revmob.ShowFullscreen ();
        }
    }

    public void ShowChartBoostFullScreen ( int percentage = 100) {
        if (!adEnabled) {
            return;
        }
        int randomValue = UnityEngine.Random.Range (1, 101);
        if (randomValue <= percentage) {
            if (Chartboost.CBBinding.hasCachedInterstitial (null)) {
                Chartboost.CBBinding.showInterstitial (null);
                Chartboost.CBBinding.cacheInterstitial (null);
            } else {
                ShowPlayHavenPlacement ("game_launch",100);
            }

        }
    }

    public void ShowLeadboltFullScreen ( int percentage = 100) {
        if (!adEnabled) {
            return;
        }
        int randomValue = UnityEngine.Random.Range (1, 101);
        if (randomValue <= percentage) {
            AdController.initAdWithSectionId (androidLBSectionID, AdController.TYPE_DISPLAY);
            AdController.loadAd ();
        }
    }

    public void ShowLeadboltWebBanner (int percentage = 100) {
        if (!adEnabled) {
            return;
        }
        int randomValue = UnityEngine.Random.Range (1, 101);
        if (randomValue <= percentage) {
            AdController.initAdWithSectionId (androidLBWebBannerSectionID, AdController.TYPE_DISPLAY);
            AdController.loadAd ();
        }
    }

    public void ShowAppLovinFullScreen ( int percentage = 100) {
        if (!adEnabled) {
            return;
        }
        int randomValue = UnityEngine.Random.Range (1, 101);
        if (randomValue <= percentage) {
			AppLovin.ShowInterstitial();
			AppLovin.PreloadInterstitial();
        }
    }

    public void ShowAdColonyFullScreen ( int percentage = 100) {
        if (!adEnabled) {
            return;
        }
        int randomValue = UnityEngine.Random.Range (1, 101);
        if (randomValue <= percentage) {
			if(AdColony.IsVideoAvailable ())
			{
				AdColony.ShowVideoAd ();
			}
			else
			{
				 ShowChartBoostFullScreen(100);
			}
        }
    }
    public void ShowAppNextMoreAppsButton(bool left = false){
        if (!adEnabled) {
            return;
        }
		if(left){
			appnextAndroid.addMoreGamesLeft(androidAppNextPlacementMoreApps);
		}else{
			appnextAndroid.addMoreGamesRight(androidAppNextPlacementMoreApps);
		}
    }

	public void ShowAppNextFullscreen(int percentage = 100){
		if (!adEnabled) {
			return;
		}
		int randomValue = UnityEngine.Random.Range (1, 101);
		if(randomValue > percentage)
			return;
		appnextAndroid.showPopupInActivity(androidAppNextPlacementLaunch);
	}
	

   
    public void ShowRandomOneAdFullScreen (string PlayHavenPlacement = "game_launch",int percentage = 100) {
        if (!adEnabled) {
            return;
        }
        int randomValue = UnityEngine.Random.Range (1, 101);
        if (randomValue <= percentage) {
            int random = UnityEngine.Random.Range (1, 8);
            switch (random) {
            case 1: ShowPlayHavenPlacement (PlayHavenPlacement, 100); break;
			case 2: ShowRevMobFullScreen (100); break;
			case 3: ShowChartBoostFullScreen(100); break;
            case 4: ShowLeadboltFullScreen(100); break;
			case 5: ShowAppLovinFullScreen(100); break;
			case 6: ShowAdColonyFullScreen(100); break;
			case 7: ShowAppNextFullscreen(100); break;
            }
        }
    }
}
