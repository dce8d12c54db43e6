/*
 * Links the player with Facebook using the Facebook Unity SDK. Execute retains the command across
 * the SDK's asynchronous calls. It initializes the SDK if needed, then activates the app and
 * starts a read-permission login. On success it subscribes to FacebookModel's data events, starts
 * the data fetch and reports success. On a failed or cancelled login it clears the
 * IsLinkedWithFacebook preference and reports failure with code -27; a failed SDK init reports
 * -28. Release is called on each path that ends the login attempt.
 */
using System.Collections.Generic;
using Facebook.Unity;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Core.Controllers;
using ElroRia.Hellraiser.Tracking;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using JetBrains.Annotations;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;

namespace ElroRia.Hellraiser.Account.Commands.SocialConnects
{
    [UsedImplicitly]
    public class ConnectToFacebookSignal : Signal
    {
    }

    [UsedImplicitly]
    public class ConnectToFacebookCommand : Command
    {
        [Inject]
        public AccountCallbacks AccountCallbacks { get; set; }

        /// <summary>
        /// The list starts empty and nothing in this command adds to it. It is static, so every
        /// instance passes the same list to LogInWithReadPermissions.
        /// </summary>
        private static List<string> requestedPermissions = new List<string>();

        public override void Execute()
        {
            // Retain keeps the command alive until InitCallback or AuthCallback calls Release.
            Retain();

            if (FB.IsInitialized == false)
            {
                FB.Init(InitCallback, OnHideUnity);
            }
            else
            {
                FB.ActivateApp();
                FB.LogInWithReadPermissions(requestedPermissions, AuthCallback);
            }
        }

        private void InitCallback()
        {
            if (FB.IsInitialized)
            {
                FB.ActivateApp();
                FB.LogInWithReadPermissions(requestedPermissions, AuthCallback);
            }
            else
            {
                AccountCallbacks.FacebookAuthFailCallback.Dispatch(-28);
                Release();
            }
        }

        private void OnHideUnity(bool isGameShown)
        {
            // The SDK reports whether the game is shown; the root clock is paused while it is
            // hidden and resumes when it is shown again.
            TimeCallbacks.rootClock.paused = !isGameShown;
        }

        private void AuthCallback(ILoginResult result)
        {
            // Both conditions must hold: the SDK must report a login and the result must not be
            // cancelled. Either one failing takes the failure branch.
            if (FB.IsLoggedIn && result.Cancelled == false)
            {
                FacebookModel facebookModel = Things.Get<FacebookModel>();

                facebookModel.OnDataRetrievalFailed += OnFacebookDataFailed;
                facebookModel.OnDataRetrievalSuccess += OnFacebookDataSuccess;
                // The event handlers are attached before GetDataFromFacebook is called, so a
                // result reported during that call is still caught.
                facebookModel.GetDataFromFacebook();

                AccountCallbacks.FacebookAuthSuccessCallback.Dispatch();
            }
            else
            {
                DisableIsLinkedWithFacebookPreferenceFlag();
                AccountCallbacks.FacebookAuthFailCallback.Dispatch(-27);
            }

            // Release runs before the data fetch reports back. The two handlers stay subscribed to
            // the model's events until one of them runs.
            Release();
        }

        private void OnFacebookDataSuccess()
        {
            FacebookModel facebookModel = Things.Get<FacebookModel>();
            // Each handler removes both subscriptions, so only the first result of this fetch is
            // handled and later fetches do not reach this command.
            facebookModel.OnDataRetrievalFailed -= OnFacebookDataFailed;
            facebookModel.OnDataRetrievalSuccess -= OnFacebookDataSuccess;

            Things.Get<TrackingManager>().TrackFacebookUserData();
        }

        private void OnFacebookDataFailed()
        {
            FacebookModel facebookModel = Things.Get<FacebookModel>();
            facebookModel.OnDataRetrievalFailed -= OnFacebookDataFailed;
            facebookModel.OnDataRetrievalSuccess -= OnFacebookDataSuccess;
        }

        private static void DisableIsLinkedWithFacebookPreferenceFlag()
        {
            IAccountPreferenceModel preferenceModel =
                Things.Get<IAccountPreferenceModel>();

            // The preference is reset with sync only when it is currently true, so an unlinked
            // account triggers no write.
            if (preferenceModel.GetBool(EPreferenceKey.IsLinkedWithFacebook))
            {
                preferenceModel.SetBoolWithSync(EPreferenceKey.IsLinkedWithFacebook, false);
            }
        }
    }
}
