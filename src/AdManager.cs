/*
 * Combines Unity Ads and Chartboost on one object that survives scene loads to decide when ads are
 * shown and to pass rewards to the game. Awake initializes Unity Ads with a game ID chosen by
 * platform. OnEnable and OnDisable attach and detach handlers for Chartboost interstitial,
 * more-apps and rewarded-video events, and most of those handlers only log. Rewards reach the game
 * as a VideoRevive or VideoBurgar message sent to an object named GameManager. That message comes
 * either from a Unity Ads callback whose result is Finished or from Chartboost's completion event.
 * Interstitials are spaced out by a per-instance call counter and suppressed by a store item
 * balance.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using ChartboostSDK;


/* AdManager manages how and when to show ad. (Unity Ads, )
 */
public class AdManager : MonoBehaviour {

    /// <summary>
    /// Static, so it is shared by every instance; the OutputMessage property only ever writes it.
    /// </summary>
    private static string outputMessage = string.Empty;

    /// <summary>
    /// Counts calls to ShowInterstitialAD on this instance; it starts at 0 and is read modulo 7 to
    /// space out interstitials.
    /// </summary>
    private int InterstitialNumber;

    // show result callback.
    private static System.Action<ShowResult> ShowUnityVideoAd;
    private static System.Action<ShowResult> ShowUnityRewardedVideoAd;
    private static System.Action<ShowResult> ShowUnityBurgarRewardedVideoAd;

    /// <summary>
    /// Write-only: there is no getter, so callers can set the message but cannot read it back
    /// through this property.
    /// </summary>
    public static string OutputMessage
    {
        set { outputMessage = value; }
    }

    void Awake()
    {
        // Keeps this object, and the Chartboost handlers attached in OnEnable, alive when scenes
        // change, including the reload done in didCloseInterstitial.
        DontDestroyOnLoad(this.gameObject);

        if (Advertisement.isSupported)
        {
            // Every platform other than Android, the editor included, takes the iOS game ID
            // branch.
            if (Application.platform == RuntimePlatform.Android)
                Advertisement.Initialize("YOUR_ANDROID_GAME_ID");
            else
                Advertisement.Initialize("YOUR_IOS_GAME_ID");
        }
        else
        {
            UnityEngine.Debug.Log("Platform not supported");
        }
    }

    // Play ad
    private void ShowUnityVideo()
    {
        // With no placement argument this checks the default placement; when nothing is ready the
        // method returns without showing anything or retrying.
        if (Advertisement.IsReady())
        {
            ShowOptions options = new ShowOptions();
            
            // The result is only logged, so watching this ad grants no reward.
            options.resultCallback = delegate (ShowResult result)
            {
				Debug.Log (result.ToString ());
            };

            // The null placement matches the parameterless IsReady check above.
            Advertisement.Show(null, options);
        }
    }

    /// <summary>
    /// Grants a revive: only a Finished result from the rewardedVideo placement makes GameManager
    /// run VideoRevive, while Skipped or Failed results are only logged.
    /// </summary>
    private void ShowUnityRewardedVideo()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            Advertisement.Show("rewardedVideo", new ShowOptions()
            {
                resultCallback = delegate (ShowResult result)
                {
                    // The result is compared by its enum name, so ShowResult.Finished gives the
                    // string Finished. An active object named GameManager must exist in the loaded
                    // scene when the ad ends.
                    if (result.ToString().Equals("Finished"))
                        GameObject.Find("GameManager").SendMessage("VideoRevive");
                    Debug.Log(result.ToString());
                }
            });
        }
    }

    /// <summary>
    /// Both paths end in VideoBurgar: the Unity Ads branch sends it from its Finished callback, and
    /// the Chartboost branch relies on didCompleteRewardedVideo to send it. When neither network
    /// has a video ready, the call does nothing.
    /// </summary>
    private void ShowUnityBurgarRewardedVideo()
    {
        // Chartboost is tried first. Unity Ads is the fallback only when Chartboost has no
        // rewarded video cached at the default location and Unity Ads has one ready.
        if (Chartboost.hasRewardedVideo(CBLocation.Default))
        {
            Chartboost.showRewardedVideo(CBLocation.Default);
        }
        else if (Advertisement.IsReady("rewardedVideo"))
        {
            Advertisement.Show("rewardedVideo", new ShowOptions()
            {
                resultCallback = delegate (ShowResult result)
                {
                    if (result.ToString().Equals("Finished"))
                        GameObject.Find("GameManager").SendMessage("VideoBurgar");
                    Debug.Log(result.ToString());
                }
            });
        }
    }

    /// <summary>
    /// Asks Chartboost to prefetch a rewarded video, an interstitial and more-apps at the default
    /// location, so the has checks in the show methods can later succeed.
    /// </summary>
    private void CacheInterstitialAD()
    {
        Chartboost.cacheRewardedVideo(CBLocation.Default);                                          // 리워드 비디오 호출
        Chartboost.cacheInterstitial(CBLocation.Default);
        Chartboost.cacheMoreApps(CBLocation.Default);
    }

    private void ShowInterstitialAD()
    {
        // Example: counter values 1, 8 and 15 (the 2nd, 9th and 16th calls) pass the modulo test.
        // An ad is then shown only if an interstitial is cached and the player holds none of the
        // no_ads_sbm item.
        if (Chartboost.hasInterstitial(CBLocation.Default) && InterstitialNumber % 7 == 1 && Soomla.Store.StoreInventory.GetItemBalance("no_ads_sbm") == 0)
        {
            Chartboost.showInterstitial(CBLocation.Default);
        }

        // The counter advances on every call, shown or not, so skipped calls still count toward
        // the next slot.
        InterstitialNumber++;
    }


    private void CacheVideoAD()
    {
        Chartboost.cacheRewardedVideo(CBLocation.Default);
    }

    /// <summary>
    /// Shows without checking hasRewardedVideo first; a completed view still sends VideoBurgar
    /// through didCompleteRewardedVideo.
    /// </summary>
    private void ShowVideoAD()
    {
        Chartboost.showRewardedVideo(CBLocation.Default);
    }

    /// <summary>
    /// Chartboost events are static, so each += here must be matched by a -= in OnDisable.
    /// Otherwise a disabled instance keeps receiving events, and enabling the object again attaches
    /// its handlers a second time.
    /// </summary>
    void OnEnable()
    {
        //		Listen to all impression-related events
        Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
        Chartboost.didDismissInterstitial += didDismissInterstitial;
        Chartboost.didCloseInterstitial += didCloseInterstitial;
        Chartboost.didClickInterstitial += didClickInterstitial;
        Chartboost.didCacheInterstitial += didCacheInterstitial;
        Chartboost.shouldDisplayInterstitial += shouldDisplayInterstitial;
        Chartboost.didDisplayInterstitial += didDisplayInterstitial;

        //		Listen to all click-related events
        Chartboost.didFailToLoadMoreApps += didFailToLoadMoreApps;
        Chartboost.didDismissMoreApps += didDismissMoreApps;
        Chartboost.didCloseMoreApps += didCloseMoreApps;
        Chartboost.didClickMoreApps += didClickMoreApps;
        Chartboost.didCacheMoreApps += didCacheMoreApps;
        Chartboost.shouldDisplayMoreApps += shouldDisplayMoreApps;
        Chartboost.didDisplayMoreApps += didDisplayMoreApps;

        //		Listen to all video-related events
        Chartboost.didFailToLoadRewardedVideo += didFailToLoadRewardedVideo;
        Chartboost.didDismissRewardedVideo += didDismissRewardedVideo;
        Chartboost.didCloseRewardedVideo += didCloseRewardedVideo;
        Chartboost.didClickRewardedVideo += didClickRewardedVideo;
        Chartboost.didCacheRewardedVideo += didCacheRewardedVideo;
        Chartboost.shouldDisplayRewardedVideo += shouldDisplayRewardedVideo;
        Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
        Chartboost.didDisplayRewardedVideo += didDisplayRewardedVideo;
        Chartboost.didCacheInPlay += didCacheInPlay;
        Chartboost.didFailToLoadInPlay += didFailToLoadInPlay;
        Chartboost.didPauseClickForConfirmation += didPauseClickForConfirmation;
        Chartboost.willDisplayVideo += willDisplayVideo;
    }

    /// <summary>
    /// Mirrors OnEnable one for one; any handler added there but not removed here stays attached to
    /// the static events.
    /// </summary>
    void OnDisable()
    {
        //		Remove event handlers
        Chartboost.didFailToLoadInterstitial -= didFailToLoadInterstitial;
        Chartboost.didDismissInterstitial -= didDismissInterstitial;
        Chartboost.didCloseInterstitial -= didCloseInterstitial;
        Chartboost.didClickInterstitial -= didClickInterstitial;
        Chartboost.didCacheInterstitial -= didCacheInterstitial;
        Chartboost.shouldDisplayInterstitial -= shouldDisplayInterstitial;
        Chartboost.didDisplayInterstitial -= didDisplayInterstitial;

        Chartboost.didFailToLoadMoreApps -= didFailToLoadMoreApps;
        Chartboost.didDismissMoreApps -= didDismissMoreApps;
        Chartboost.didCloseMoreApps -= didCloseMoreApps;
        Chartboost.didClickMoreApps -= didClickMoreApps;
        Chartboost.didCacheMoreApps -= didCacheMoreApps;
        Chartboost.shouldDisplayMoreApps -= shouldDisplayMoreApps;
        Chartboost.didDisplayMoreApps -= didDisplayMoreApps;

        Chartboost.didFailToLoadRewardedVideo -= didFailToLoadRewardedVideo;
        Chartboost.didDismissRewardedVideo -= didDismissRewardedVideo;
        Chartboost.didCloseRewardedVideo -= didCloseRewardedVideo;
        Chartboost.didClickRewardedVideo -= didClickRewardedVideo;
        Chartboost.didCacheRewardedVideo -= didCacheRewardedVideo;
        Chartboost.shouldDisplayRewardedVideo -= shouldDisplayRewardedVideo;
        Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
        Chartboost.didDisplayRewardedVideo -= didDisplayRewardedVideo;
        Chartboost.didCacheInPlay -= didCacheInPlay;
        Chartboost.didFailToLoadInPlay -= didFailToLoadInPlay;
        Chartboost.didPauseClickForConfirmation -= didPauseClickForConfirmation;
        Chartboost.willDisplayVideo -= willDisplayVideo;
    }

    /// <summary>
    /// Apart from the shouldDisplay handlers returning true, the handlers from here down only log
    /// the event name and location, except didCloseInterstitial and didCompleteRewardedVideo, which
    /// act on the game.
    /// </summary>
    void didFailToLoadInterstitial(CBLocation location, CBImpressionError error)
    {
        UnityEngine.Debug.Log(string.Format("didFailToLoadInterstitial: {0} at location {1}", error, location));
    }

    void didDismissInterstitial(CBLocation location)
    {
        UnityEngine.Debug.Log("didDismissInterstitial: " + location);
    }

    void didCloseInterstitial(CBLocation location)
    {
        UnityEngine.Debug.Log("didCloseInterstitial: " + location);
        // When an interstitial closes while the scene with build index 2 is loaded, that scene is
        // reloaded from the start; other scenes are left as they are.
        if (Application.loadedLevel == 2)
        {
            Application.LoadLevel(Application.loadedLevel);
        }


    }

    void didClickInterstitial(CBLocation location)
    {
        UnityEngine.Debug.Log("didClickInterstitial: " + location);
    }

    void didCacheInterstitial(CBLocation location)
    {
        UnityEngine.Debug.Log("didCacheInterstitial: " + location);
    }

    /// <summary>
    /// Returning true lets Chartboost display every interstitial it asks about;
    /// shouldDisplayMoreApps and shouldDisplayRewardedVideo do the same for their ad types.
    /// </summary>
    bool shouldDisplayInterstitial(CBLocation location)
    {
        UnityEngine.Debug.Log("shouldDisplayInterstitial: " + location);
        return true;
    }

    void didDisplayInterstitial(CBLocation location)
    {
        UnityEngine.Debug.Log("didDisplayInterstitial: " + location);
    }

    void didFailToLoadMoreApps(CBLocation location, CBImpressionError error)
    {
        UnityEngine.Debug.Log(string.Format("didFailToLoadMoreApps: {0} at location: {1}", error, location));
    }

    void didDismissMoreApps(CBLocation location)
    {
        UnityEngine.Debug.Log(string.Format("didDismissMoreApps at location: {0}", location));
    }

    void didCloseMoreApps(CBLocation location)
    {
        UnityEngine.Debug.Log(string.Format("didCloseMoreApps at location: {0}", location));
    }

    void didClickMoreApps(CBLocation location)
    {
        UnityEngine.Debug.Log(string.Format("didClickMoreApps at location: {0}", location));
    }

    void didCacheMoreApps(CBLocation location)
    {
        UnityEngine.Debug.Log(string.Format("didCacheMoreApps at location: {0}", location));
    }

    bool shouldDisplayMoreApps(CBLocation location)
    {
        UnityEngine.Debug.Log(string.Format("shouldDisplayMoreApps at location: {0}", location));
        return true;
    }

    void didDisplayMoreApps(CBLocation location)
    {
        UnityEngine.Debug.Log("didDisplayMoreApps: " + location);
    }

    void didFailToLoadRewardedVideo(CBLocation location, CBImpressionError error)
    {
        UnityEngine.Debug.Log(string.Format("didFailToLoadRewardedVideo: {0} at location {1}", error, location));
    }

    void didDismissRewardedVideo(CBLocation location)
    {
        UnityEngine.Debug.Log("didDismissRewardedVideo: " + location);
    }

    void didCloseRewardedVideo(CBLocation location)
    {
        UnityEngine.Debug.Log("didCloseRewardedVideo: " + location);
    }

    void didClickRewardedVideo(CBLocation location)
    {
        UnityEngine.Debug.Log("didClickRewardedVideo: " + location);
    }

    void didCacheRewardedVideo(CBLocation location)
    {
        UnityEngine.Debug.Log("didCacheRewardedVideo: " + location);
    }

    bool shouldDisplayRewardedVideo(CBLocation location)
    {
        UnityEngine.Debug.Log("shouldDisplayRewardedVideo: " + location);
        return true;
    }

    void didCompleteRewardedVideo(CBLocation location, int reward)
    {
        UnityEngine.Debug.Log(string.Format("didCompleteRewardedVideo: reward {0} at location {1}", reward, location));
        // The Chartboost reward amount is only logged. GameManager receives VideoBurgar for every
        // completed Chartboost rewarded video, including those started by ShowVideoAD.
        GameObject.Find("GameManager").SendMessage("VideoBurgar");
    }

    void didDisplayRewardedVideo(CBLocation location)
    {
        UnityEngine.Debug.Log("didDisplayRewardedVideo: " + location);
    }

    void didCacheInPlay(CBLocation location)
    {
        UnityEngine.Debug.Log("didCacheInPlay called: " + location);
    }

    void didFailToLoadInPlay(CBLocation location, CBImpressionError error)
    {
        UnityEngine.Debug.Log(string.Format("didFailToLoadInPlay: {0} at location: {1}", error, location));
    }

    void didPauseClickForConfirmation()
    {
        UnityEngine.Debug.Log("didPauseClickForConfirmation called");
    }

    void willDisplayVideo(CBLocation location)
    {
        UnityEngine.Debug.Log("willDisplayVideo: " + location);
    }
}
