// Stand-in for the ad services (GoogleMobileAds banner and interstitial, UnityEngine.Advertisements
// video), written from the game's calls. An ad loads and shows only while the device is online and
// the fill setting (environment variable AD_FILL, "off" to turn it off) is on; a load answers on the
// next frame. A video shown ends Finished; an interstitial shown raises opened, closing and closed.
using System;
using UnityEngine;

namespace GoogleMobileAds
{
    internal static class AdNetwork
    {
        public static bool HasFill
        {
            get
            {
                return Application.internetReachability != NetworkReachability.NotReachable
                    && !string.Equals(Environment.GetEnvironmentVariable("AD_FILL"), "off", StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}

namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top,
        Bottom,
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class BannerView
    {
        public bool loaded;
        private bool shown;

        public event EventHandler<EventArgs> AdLoaded;
        public event EventHandler<EventArgs> AdFailedToLoad;

        /// <summary>
        /// The ad unit id, size and position are ignored here; the constructor only records this
        /// banner as the one on screen.
        /// </summary>
        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            onScreen = this;
        }

        private static BannerView onScreen;

        /// <summary>
        /// True while a banner is loaded and shown: what the player sees.
        /// </summary>
        public static bool IsOnScreen
        {
            get { return onScreen != null && onScreen.shown && onScreen.loaded; }
        }

        public void LoadAd(AdRequest request)
        {
            Engine.Later(() =>
            {
                if (GoogleMobileAds.AdNetwork.HasFill)
                {
                    AdLoaded?.Invoke(this, EventArgs.Empty);
                }
                else
                {
                    AdFailedToLoad?.Invoke(this, EventArgs.Empty);
                }
            });
        }

        public void Show()
        {
            shown = true;
        }

        public void Hide()
        {
            shown = false;
        }
    }

    public class InterstitialAd
    {
        private bool isLoaded;
        private bool destroyed;

        public event EventHandler<EventArgs> AdLoaded;
        public event EventHandler<EventArgs> AdFailedToLoad;
        public event EventHandler<EventArgs> AdOpened;
        public event EventHandler<EventArgs> AdClosing;
        public event EventHandler<EventArgs> AdClosed;
        public event EventHandler<EventArgs> AdLeftApplication;

        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            Engine.Later(() =>
            {
                if (destroyed)
                {
                    return;
                }
                isLoaded = GoogleMobileAds.AdNetwork.HasFill;
                (isLoaded ? AdLoaded : AdFailedToLoad)?.Invoke(this, EventArgs.Empty);
            });
        }

        public bool IsLoaded()
        {
            return isLoaded;
        }

        public void Show()
        {
            if (!isLoaded)
            {
                return;
            }
            isLoaded = false;
            // All three events fire at once inside Show, with nothing on screen and no wait for
            // the player to close the ad, unlike the Google Mobile Ads interstitial, which closes
            // only when dismissed.
            AdOpened?.Invoke(this, EventArgs.Empty);
            AdClosing?.Invoke(this, EventArgs.Empty);
            AdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy()
        {
            destroyed = true;
            isLoaded = false;
        }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished,
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool isSupported
        {
            // Fixed at true on every platform in this stub.
            get { return true; }
        }

        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = true;
        }

        public static bool IsReady(string placementId)
        {
            return isInitialized && GoogleMobileAds.AdNetwork.HasFill;
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            // The callback runs at once with no video played and gives only Finished or Failed,
            // unlike Unity Ads, which answers after the video and gives Skipped when the player
            // skips it.
            showOptions.resultCallback(IsReady(placementId) ? ShowResult.Finished : ShowResult.Failed);
        }
    }
}
