/*
 * Posts a store link to the Facebook feed, logging the user in first when needed. Share either
 * starts a login through CallFBLogin or posts the feed, and both requests report to HandleResult.
 * The login flag tells HandleResult which request answered: after a successful login it calls
 * Share again to post, and after a successful post it calls
 * MainUI.Instance.HienThongBaoCongTienFb. Start picks the link by platform and initializes the
 * SDK.
 */
using UnityEngine;
using Facebook.Unity;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

public class FacebookManager : MonoBehaviour
{
    /// <summary>
    /// True from CallFBLogin until Share posts, marking the next HandleResult call as a login
    /// result.
    /// </summary>
    private bool login = false;



    private string feedTo = string.Empty;
    private string feedLink = "https://developers.facebook.com/";
    private string feedTitle = "Bầu cua";
    private string feedCaption = "Bầu cua tôm cá";
    private string feedDescription = "Bầu cua tôm cá";
    private string feedImage = string.Empty;
    private string feedMediaSource = string.Empty;

    void Start()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // The shared link points to the Play Store page on Android and to the App Store page
            // elsewhere.
            feedLink = "https://play.google.com/store/apps/details?id=com.dorriren.baucua";
        }else{
            feedLink = "https://itunes.apple.com/app/idYOUR_APP_STORE_ID";
        }

        FB.Init(OnInitComplete, OnHideUnity);
    }

    public void Share()
    {
        if (!FB.IsLoggedIn)
        {
            CallFBLogin();
        }else{
            // Cleared before posting so that the post's result is not read as a login result,
            // which would call Share again.
            login = false;
            // An empty link or image is passed as null rather than as a Uri.
            FB.FeedShare(
            this.feedTo,
            string.IsNullOrEmpty(this.feedLink) ? null : new Uri(this.feedLink),

            this.feedTitle,
            this.feedCaption,
            this.feedDescription,
            string.IsNullOrEmpty(this.feedImage) ? null : new Uri(this.feedImage),
            this.feedMediaSource,
            this.HandleResult
            );
        }
        
    }

    /// <summary>
    /// Errors, cancellations, a null result and an empty RawResult do nothing; only a non-empty
    /// RawResult counts as success.
    /// </summary>
    protected void HandleResult(IResult result)
    {
        if (result == null)
        {
            
            return;
        }

        if (!string.IsNullOrEmpty(result.Error))
        {
            
        }
        else if (result.Cancelled)
        {
            
        }
        else if (!string.IsNullOrEmpty(result.RawResult))
        {
            if (login)
            {
                Share();
            }else{
                MainUI.Instance.HienThongBaoCongTienFb();
            }
            
        }
        else
        {
            
        }
    }

    private void OnInitComplete()
    {
        string log = string.Format(
                "OnInitCompleteCalled IsLoggedIn='{0}' IsInitialized='{1}'",
                FB.IsLoggedIn,
                FB.IsInitialized);
         
    }



    /// <summary>
    /// Requests read permissions with the login flag set, so the answer leads HandleResult back
    /// into Share.
    /// </summary>
    private void CallFBLogin()
    {
        login = true;

        List<string> permissions = new List<string>();
        permissions.Add("public_profile");
        permissions.Add("email");
        permissions.Add("user_friends");
        FB.LogInWithReadPermissions(permissions, this.HandleResult);
    }


    private void OnHideUnity(bool isGameShown)
    {
       
    }
}
