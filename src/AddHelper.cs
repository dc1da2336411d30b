using UnityEngine;
using System;
using UnityEngine.Advertisements;
using GoogleMobileAds;
using GoogleMobileAds.Api;

/// <summary>
/// This class is reponsible for all Ad related Actions...
/// 
/// 1st Priority - Unity Video..
/// 2st Priority - Addmob Intestitial...
/// Default -  Do-Nothing. It has to Add loaded.
/// </summary>
public class AddHelper : Singleton<AddHelper>
{
    // Banner Ad To be placed at the Bottom type og the screen.
    private BannerView addMobBanner;

    // Interstitial Ad to be placed on full screen.
    private InterstitialAd addMobInterstitial;

    //Video Ad String Name Unity.
    string video = "rewardedVideo";

    /// <summary>
    /// Both placement names are equal, so the plain and rewarded video paths check the same Unity
    /// Ads placement.
    /// </summary>
    string rewardedVideo = "rewardedVideo";

    // JellyBiscuits Release Add App ID
    string unityVideoAddAndroidGameID = "UNITY_ADS_GAME_ID";

    // Banner Add ID.
    string AddMobBannerID = "ADMOB_BANNER_AD_UNIT_ID";
    // Interstritial Id
    string AddMobInterstitialID = "ADMOB_INTERSTITIAL_AD_UNIT_ID";


    // Custom event for sending Ad Result..
    public event EventHandler<InGameMessageEventArgs> AddHelperResult;


    // Testing Purpose...
    public void ShowTestAddForLevelSolutions()
    {
        // Random.Range with int bounds excludes the upper bound, so index is 0 or 1 and each
        // result is equally likely.
        int index = UnityEngine.Random.Range(0, 2);

        switch (index)
        {
            case 0:
                OnAddHelperResult(new InGameMessageEventArgs(InGameMessage.AddFailer));
                break;

            case 1:
                OnAddHelperResult(new InGameMessageEventArgs(InGameMessage.AddSuccess));
                break;
        }
    }

    // Testing Purpose...
    public void ShowTestAddForUnLockingLevel()
    {
        int index = UnityEngine.Random.Range(0, 2);

        switch (index)
        {
            case 0:
                OnAddHelperResult(new InGameMessageEventArgs(InGameMessage.AddFailer));
                break;

            case 1:
                OnAddHelperResult(new InGameMessageEventArgs(InGameMessage.AddSuccess));
                break;

        }
    }



    // This function will be called from 'our subscribed function'...
    // which in turn fires the event - only to the scripts listening for it :)...
    protected void OnAddHelperResult(InGameMessageEventArgs args)
    {
        if (AddHelperResult != null)
        {
            AddHelperResult(this, args);
        }
    }



    #region Add Available State Information
    /// <summary>
    /// Hide Banner Add..
    /// </summary>
    public void HideBannerAdds()
    {
        // This throws unless InitaliseBannerAdds has run first, which the splash screen does
        // before calling it.
        addMobBanner.Hide();
        Debug.Log("HideBannerAdds");
    }

    /// <summary>
    /// Show Banner Add If App Is Normal InApp 
    /// </summary>
    public void ShowBannerAdds()
    {
        // Players who own the Upgrade inventory item never see the banner.
        if (Singleton<GameData>.Instance.IsInventry(InventryType.Upgrade))
        {
            return;
        }

        addMobBanner.Show();
        Debug.Log("ShowBannerAdds");
    }


    /// <summary>
    /// Check the Add Availabilty to load the Add. - Unlcok level list..
    /// If none of Add service not availble then App Allow to update the Unlock flag...
    /// </summary>
    /// <returns></returns>
    public bool IsReadyForLevelSolutionAdd()
    {
        bool isAddAvailable = false;

        // Unity video
        if (Advertisement.isInitialized && Advertisement.IsReady(this.video))
        {
            isAddAvailable = true;
        }
        // AddMob Intestitial Video.
        else if (this.addMobInterstitial.IsLoaded())
        {
            isAddAvailable = true;
        }
        // Default Available - 1st PresEntation. - Internet Not Availabele.
        else if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            isAddAvailable = true;
        }


        return isAddAvailable;
    }


    /// <summary>
    /// Check the Add Availabilty to load the Add. - Unlcok level list..
    /// If none of Add service not availble then App Allow to update the Unlock flag...
    /// </summary>
    /// <returns></returns>
    public bool IsReadyForUnLockLevelAdd()
    {
        bool isAddAvailable = false;

        // Unity video
        if (Advertisement.isInitialized && Advertisement.IsReady(this.video))
        {
            isAddAvailable = true;
        }
        // AddMob Intestitial Video.
        else if (this.addMobInterstitial.IsLoaded())
        {
            isAddAvailable = true;
        }
        // Default Available - 1st PresEntation. - Internet Not Availabele.
        else if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            isAddAvailable = true;
        }


        return isAddAvailable;
    }


    /// <summary>
    /// Show Video of interstitial Add for Unloking Level..
    /// </summary>
    /// <returns></returns>
    public void ShowAddForUnLockingLevel()
    {
        // Unity video
        if (Advertisement.isInitialized && Advertisement.IsReady(this.video))
        {
            this.ShowVideoAdds();
        }
        // AddMob Intestitial Video.
        else if (this.addMobInterstitial.IsLoaded())
        {
            this.ShowInterstitialAdds();
        }
        // For No Internet Case
        else if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            OnAddHelperResult(new InGameMessageEventArgs(InGameMessage.NoInternetConnection));
        }
        else
        {
            OnAddHelperResult(new InGameMessageEventArgs(InGameMessage.AddFailer));
            
        }
    }

    /// <summary>
    /// Show Video of interstitial Add for Solutions of Levels Before Considering it as Win.
    /// </summary>
    /// <returns></returns>
    public void ShowAddForLevelSolutions()
    {
        // Unity video
        if (Advertisement.isInitialized && Advertisement.IsReady(this.video))
        {
            this.ShowVideoAdds();
        }
        // AddMob Intestitial Video.
        else if (this.addMobInterstitial.IsLoaded())
        {
            this.ShowInterstitialAdds();
        }
        // For No Internet Case
        else if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            OnAddHelperResult(new InGameMessageEventArgs(InGameMessage.NoInternetConnection));
        }
        else
        {
            OnAddHelperResult(new InGameMessageEventArgs(InGameMessage.AddFailer));
        }
    }

    public void ClearAllAdds()
    {
    }

    #endregion


    #region Add Mob Banner and Interstial Adds

    // Initalise Adds.
    public void InitaliseBannerAdds()
    {
        this.addMobBanner = new BannerView(AddMobBannerID, AdSize.SmartBanner, AdPosition.Top);
        AdRequest request = new AdRequest.Builder().Build();
        addMobBanner.LoadAd(request);
        // Reset after LoadAd so only the AdLoaded handler below can mark the banner as loaded.
        addMobBanner.loaded = false;


        // Handlers are attached after LoadAd; a load that finishes before they are attached would
        // not be seen.
        this.addMobBanner.AdLoaded += OnAdmobBannerLoaded;
        this.addMobBanner.AdFailedToLoad += OnAdmobBannerFailedToLoad;


        // Kept hidden until ShowBannerAdds, which skips upgraded players.
        addMobBanner.Hide();


    }

    private void oniAddBannerLoaded()
    {
        Debug.Log("oniAddBannerLoaded...");
       
    }


    private void oniAddBannerClicked()
    {
        Debug.Log("oniAddBannerClicked...");
    }

    /// <summary>
    /// Event handler for AdMob banner loaded event.
    /// </summary>
    private void OnAdmobBannerLoaded(object sender, EventArgs args)
    {
        addMobBanner.loaded = true;
        Debug.Log("onAdmobBannerLoaded...");
    }


    /// <summary>
    /// Event handler for AdMob banner failed to load event.
    /// </summary>
    private void OnAdmobBannerFailedToLoad(object sender, System.EventArgs args)
    {
        addMobBanner.loaded = false;
        Debug.Log("OnAdmobBannerFailedToLoad...");
    }
	
	
    public void InitaliseInterstitialAdds()
    {
        this.addMobInterstitial = new InterstitialAd(AddMobInterstitialID);
        AdRequest request = new AdRequest.Builder().Build();
        addMobInterstitial.LoadAd(request);

        this.addMobInterstitial.AdLoaded += OnAdmobInterstitislLoaded;
        this.addMobInterstitial.AdFailedToLoad += OnAdmobInterstitislFailedToLoad;
        this.addMobInterstitial.AdClosing += OnAdmobInterstitislClosing;
        this.addMobInterstitial.AdClosed += OnAdmobInterstitislClosed;
        this.addMobInterstitial.AdOpened += OnAdmobInterstitislOpened;
        this.addMobInterstitial.AdLeftApplication += OnAdmobInterstitislLeftApplication;

    }


    /// <summary>
    /// An AdMob interstitial can be shown once, so after it closes it is destroyed and a new one is
    /// requested; handlers are removed first so the old object raises no more events here.
    /// </summary>
    private void RecreateInterstitialAdds()
    {

        this.addMobInterstitial.AdLoaded -= OnAdmobInterstitislLoaded;
        this.addMobInterstitial.AdFailedToLoad -= OnAdmobInterstitislFailedToLoad;
        this.addMobInterstitial.AdClosing -= OnAdmobInterstitislClosing;
        this.addMobInterstitial.AdClosed -= OnAdmobInterstitislClosed;
        this.addMobInterstitial.AdOpened -= OnAdmobInterstitislOpened;
        this.addMobInterstitial.AdLeftApplication -= OnAdmobInterstitislLeftApplication;

        this.addMobInterstitial.Destroy();

        
        this.addMobInterstitial = new InterstitialAd(AddMobInterstitialID);
        AdRequest request = new AdRequest.Builder().Build();
        addMobInterstitial.LoadAd(request);

        this.addMobInterstitial.AdLoaded += OnAdmobInterstitislLoaded;
        this.addMobInterstitial.AdFailedToLoad += OnAdmobInterstitislFailedToLoad;
        this.addMobInterstitial.AdClosing += OnAdmobInterstitislClosing;
        this.addMobInterstitial.AdClosed += OnAdmobInterstitislClosed;
        this.addMobInterstitial.AdOpened += OnAdmobInterstitislOpened;
        this.addMobInterstitial.AdLeftApplication += OnAdmobInterstitislLeftApplication;
    }

    /// <summary>
    /// Event handler for AdMob interstitial loaded event.
    /// </summary>
    private void OnAdmobInterstitislLoaded(object sender, System.EventArgs args)
    {
         Debug.Log("OnAdmobInterstitislLoaded...");
    }


    /// <summary>
    /// Event handler for AdMob interstitial failed to load event.
    /// </summary>
    private void OnAdmobInterstitislFailedToLoad(object sender, System.EventArgs args)
    {
        Debug.Log("OnAdmobInterstitislFailedToLoad...");
    }

    private void OnAdmobInterstitislOpened(object sender, System.EventArgs args)
    {
        Debug.Log("OnAdmobInterstitislOpened...");
    }

    private void OnAdmobInterstitislClosing(object sender, System.EventArgs args)
    {
        Debug.Log("JellyBiscuits:- OnAdmobInterstitislClosing...");
    }

    private void OnAdmobInterstitislClosed(object sender, System.EventArgs args)
    {
        // Any close of the interstitial counts as success, since this handler cannot tell whether
        // it was watched to the end.
        OnAddHelperResult(new InGameMessageEventArgs(InGameMessage.AddSuccess));
        RecreateInterstitialAdds();
        Debug.Log("OnAdmobInterstitislClosed...");
    }

    private void OnAdmobInterstitislLeftApplication(object sender, System.EventArgs args)
    {
        Debug.Log("OnAdmobInterstitislLeftApplication...");
    }


    public void ShowInterstitialAdds()
    {

        // When nothing is loaded this does nothing and no result event is raised, so the caller
        // gets no reply.
        if (this.addMobInterstitial.IsLoaded())
        {
            this.addMobInterstitial.Show();
        }

    }
    #endregion


    #region Unity Ad Database

    // Initalise Video Adds in-case not initalised...
    public void InitaliseVideoAdds()
    {
        // Intialise Unity Ad by default for Video..
        string gameId = null;

        // The same game ID is used on every platform.
        gameId = this.unityVideoAddAndroidGameID;

        if (Advertisement.isSupported && !Advertisement.isInitialized)
        {
            // The second argument turns Unity Ads test mode off.
            Advertisement.Initialize(gameId, false);
        }
    }

    public bool IsUnityVideoAddLoaded()
    {
        if (Advertisement.isInitialized && Advertisement.IsReady(this.video))
        {
            return true;
        }
        return false;
    }

    public bool IsUnityRewardedVideoAddLoaded()
    {
        if (Advertisement.isInitialized && Advertisement.IsReady(this.rewardedVideo))
        {
            return true;
        }
        return false;
    }

    //Show Unity Video if Available.
    public void ShowVideoAdds()
    {
        if (Advertisement.isInitialized && Advertisement.IsReady(this.video))
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = OnUnityVideoEvent;

            Advertisement.Show(this.video, options);
        }
    }

    public void ShowRewardedVideoAdd()
    {
        if (Advertisement.isInitialized && Advertisement.IsReady(this.rewardedVideo))
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = OnUnityVideoEvent;

            Advertisement.Show(this.rewardedVideo, options);
        }
    }

    // VDO Callback Event.
    private void OnUnityVideoEvent(ShowResult result)
    {
        // Finished and Skipped both raise AddSuccess, so skipping still grants the reward.
        switch (result)
        {
            case ShowResult.Finished:
                OnAddHelperResult(new InGameMessageEventArgs(InGameMessage.AddSuccess));
                Debug.Log("OnUnityVideoEvent:-    ShowResult.Finished   ");
                break;

            // Show Again Intestitial..Have To Add Load is successfull final.
            case ShowResult.Failed:
                // On failure the AdMob interstitial is tried next; its close handler raises the
                // result later.
                if (this.addMobInterstitial.IsLoaded())
                {
                    this.ShowInterstitialAdds();
                }
                else
                {
                    OnAddHelperResult(new InGameMessageEventArgs(InGameMessage.AddFailer));
                }
                Debug.Log("The Unity ad Failed To show.");
                break;
            case ShowResult.Skipped:
                OnAddHelperResult(new InGameMessageEventArgs(InGameMessage.AddSuccess));
                Debug.Log("The Uity ad was successfully shown.");
                break;            
        }
    }
    #endregion
}
