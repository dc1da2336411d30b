/*
 * Shares a fixed promotional feed post through the Facebook SDK and reports each outcome as an
 * InGameMessage through the FacebookHelperResult event. FBShareLink is the entry point, and
 * callbacks call it again: when the SDK is not yet initialised, OnInitComplete re-enters it, and
 * so does a successful login. One request can therefore pass through init, then login, then share.
 * The login and share callbacks test their result in the same order, null, error, cancelled, then
 * raw response, and each failing test raises one event and stops.
 */
using UnityEngine;
using System.Collections;
using Facebook.Unity;
using System;
using System.Collections.Generic;

public class FacebookHelper : Singleton<FacebookHelper>
{
    // Custom event for sending Ad Result..
    public event EventHandler<InGameMessageEventArgs> FacebookHelperResult;


    public void Initalise()
    {

    }

    /// <summary>
    /// Raises an event without touching the SDK; with rnd set to 1, the switch takes the
    /// FBPostSuccess branch.
    /// </summary>
    public void FBShareLinkTest()
    {

        int rnd = 1;

        switch (rnd)
        {
            case 0:
                OnFacebookHelperResult(new InGameMessageEventArgs(InGameMessage.FBPostError));
                break;

            case 1:
                OnFacebookHelperResult(new InGameMessageEventArgs(InGameMessage.FBPostSuccess));
                break;
        }
    }

    public void FBShareLink()
    {
        // Connectivity is checked first, so an offline request ends here with NoInternetConnection
        // and never reaches init or login.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            OnFacebookHelperResult(new InGameMessageEventArgs(InGameMessage.NoInternetConnection));
        }

        else if (FB.IsInitialized)
        {
            if (FB.IsLoggedIn)
            {
                // An already logged-in user goes straight to sharing, after the short wait inside
                // FBShare.
                StartCoroutine(FBShare());
            }
            else
            {
                // After login, OnHandleLoginResult calls FBShareLink again to reach the share
                // step.
                CallFBLogin();
            }
        }
        else
        {
            Debug.Log("JellyBiscuits:- FB.Init Calling");
            // OnInitComplete re-enters FBShareLink, which then continues to login or share.
            FB.Init(OnInitComplete, OnHideUnity);
        }
    }

    private void CallFBLogin()
    {
        Debug.Log("JellyBiscuits:- FB.Login Calling");

        Debug.Log("Key Hash Used For Android  " + FB.Android.KeyHash);

        // Read permissions are requested at login, and the result goes to OnHandleLoginResult.
        var perms = new List<string> { "public_profile", "email", "user_friends" };
        FB.LogInWithReadPermissions(perms, OnHandleLoginResult);
    }
 

    private void OnInitComplete()
    {
        Debug.Log("JellyBiscuits:- OnInitComplete");
        FBShareLink();
    }

    private void OnHideUnity(bool isGameShown)
    {
        Debug.Log("JellyBiscuits:- Is game showing? " + isGameShown);
    }

    IEnumerator FBShare()
    {
        // Posting waits 0.2 seconds after the coroutine starts, so the feed share runs on a later
        // frame than the FBShareLink call.
        yield return new WaitForSeconds(0.2f);
        PostShareFeed();
        Debug.Log("JellyBiscuits:- FBShareLinkCalling...");
    }

    void PostShareFeed()
    {
        // The link and picture addresses are fixed, and the outcome is delivered to
        // OnHandleShareLinkResult.
        FB.FeedShare(
            string.Empty,
            new Uri("http://studio.example/games/candy/candyjell.php"),
              "Candy  Jell",
            "IOS & Android Puzzle Game",
            "GarvoVan",
            new Uri("http://www.studio.example/Games/CandyJell/FaceBookPromotion.jpg"),
            string.Empty,
            OnHandleShareLinkResult);
    }

  
    void OnHandleLoginResult(IResult result)
    {
        // Each failing check raises one login event and returns, so a login callback produces at
        // most one message.
        if (result == null)
        {
            OnFacebookHelperResult(new InGameMessageEventArgs(InGameMessage.FBLoginError));
            Debug.Log("JellyBiscuits:- OnHandleLoginResult  Error Result Null");
            return;
        }

        if (!string.IsNullOrEmpty(result.Error))
        {
            OnFacebookHelperResult(new InGameMessageEventArgs(InGameMessage.FBLoginError));
            Debug.Log("JellyBiscuits:- OnHandleLoginResult  Error " + result.Error);
            return;
        }

        if (result.Cancelled)
        {
            OnFacebookHelperResult(new InGameMessageEventArgs(InGameMessage.FBLoginCanceled));
            Debug.Log("JellyBiscuits:- OnHandleLoginResult  Error Result Canceled");
            return;
        }

        // A non-empty raw response counts as success and sends control back to FBShareLink, which
        // now finds the user logged in. An empty response is treated as a login error.
        if (!string.IsNullOrEmpty(result.RawResult))
        {
            Debug.Log("JellyBiscuits:- OnHandleLoginResult Success " + result.RawResult);
            FBShareLink();
        }
        else
        {
            OnFacebookHelperResult(new InGameMessageEventArgs(InGameMessage.FBLoginError));
            Debug.Log("JellyBiscuits:- OnHandleLoginResult Empty Responds ");
        }
    }


    void OnHandleShareLinkResult(IResult result)
    {
        // This follows the same order as the login handler but maps to post messages; only a
        // non-empty raw response yields FBPostSuccess.
        if (result == null)
        {
            OnFacebookHelperResult(new InGameMessageEventArgs(InGameMessage.FBPostError));
            Debug.Log("JellyBiscuits:- OnHandleShareLinkResult  Error Result Null");
            return;
        }

        if (!string.IsNullOrEmpty(result.Error))
        {
            OnFacebookHelperResult(new InGameMessageEventArgs(InGameMessage.FBPostError));
            Debug.Log("JellyBiscuits:- OnHandleShareLinkResult  Error " + result.Error);
            return;
        }

        if (result.Cancelled)
        {
            OnFacebookHelperResult(new InGameMessageEventArgs(InGameMessage.FBPostCanceled));
            Debug.Log("JellyBiscuits:- OnHandleShareLinkResult  Error Result Canceled");
            return;
        }

        if (!string.IsNullOrEmpty(result.RawResult))
        {
            OnFacebookHelperResult(new InGameMessageEventArgs(InGameMessage.FBPostSuccess));
            Debug.Log("JellyBiscuits:- OnHandleShareLinkResult Success " + result.RawResult);
        }
        else
        {
            OnFacebookHelperResult(new InGameMessageEventArgs(InGameMessage.FBPostError));
            Debug.Log("JellyBiscuits:- OnHandleShareLinkResult Empty Responds ");
        }
    }

    // This function will be called from 'our subscribed function'...
    // which in turn fires the event - only to the scripts listening for it :)...
    protected void OnFacebookHelperResult(InGameMessageEventArgs args)
    {
        // With no subscribers the result is dropped, so listeners must attach before a share
        // starts.
        if (FacebookHelperResult != null)
        {
            FacebookHelperResult(this, args);
        }
    }
}
