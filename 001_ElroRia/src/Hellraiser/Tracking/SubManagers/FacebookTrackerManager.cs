/*
 * Reports Facebook activity in two ways. Purchase and level-up app events go straight to the
 * Facebook SDK. Connection state and profile data become LORBEREL events through the shared
 * TrackingManager, which supplies the event object, fills the common fields and sends it.
 * User-data tracking may wait on an asynchronous fetch by the FacebookModel: it subscribes to the
 * model's success and failure events and removes both handlers on whichever one fires.
 */
using Facebook.Unity;
using System.Collections.Generic;

using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Tracking.Enums;
using ElroRia.Hellraiser.Tracking.CoreTrackingPartials;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Tracking.EventPartials;
using Elroria.Core.Tracking;
using ElroRia.Hellraiser.Helpers.Utils;

namespace ElroRia.Hellraiser.Tracking.SubManagers
{
	/// <summary>
	/// Sends Facebook app events plus LORBEREL connection and user-data events. Every public method
	/// returns without sending when the Facebook SDK is not initialized, so those events are
	/// dropped, not queued.
	/// </summary>
	public class FacebookTrackerManager
	{
		/// <summary>
		/// Supplies the event objects, the basic field filling, the account level and the send call
		/// for the LORBEREL events.
		/// </summary>
		TrackingManager trackingManager;

		public FacebookTrackerManager(TrackingManager pTrackingManager)
		{
			trackingManager = pTrackingManager;
		}

		public void SendPurchaseEvent(long accountHash, int playerId, int numItems)
		{
			if (!FB.IsInitialized) return;

			FB.LogAppEvent("fb_mobile_purchase",
				valueToSum: null,
				parameters: new Dictionary<string, object>()
				{
					{ "AccountHash", accountHash },
					{ "PlayerId", playerId },
					{ "NumItems", numItems },
				});
		}

		/// <summary>
		/// Success is fixed at 1 for every call.
		/// </summary>
		public void SendAchievedLevelEvent(long accountHash, int playerId, int level)
		{
			if (!FB.IsInitialized) return;

			FB.LogAppEvent("fb_mobile_level_achieved",
				valueToSum: null,
				parameters: new Dictionary<string, object>()
				{
					{ "AccountHash", accountHash },
					{ "PlayerId", playerId },
					{ "Level", level },
					{ "Success", 1 },
				});
		}

		public void TrackFacebookConnection(EFacebookConnectionState state)
		{
			// Also needs a logged-in session, because the steps below read the current access
			// token's user id.
			if (!FB.IsInitialized || !FB.IsLoggedIn) return;

			FacebookConnection fbConnection = trackingManager.GetEvent<FacebookConnection>(ETrackerType.LORBEREL);

			trackingManager.FillBasics(fbConnection);

			fbConnection.User_external_id = AccessToken.CurrentAccessToken.UserId;
			fbConnection.Facebook_connection_state = state.ToString();
			fbConnection.Timestamp = TimeHelper.GetUnixNow();
			fbConnection.Game_level = (int)trackingManager.Account.PlayerLevel;

			trackingManager.Track(fbConnection, ETrackerType.LORBEREL);
		}

		public void TrackFacebookUserData()
		{
			if (!FB.IsInitialized || !FB.IsLoggedIn) return;

			FacebookModel facebook = Things.Get<FacebookModel>();
			// When the model lacks valid data, a fetch is started and the event is finished from
			// the callback; otherwise the event is sent at once.
			if (!facebook.HasValidData)
			{
				// Both handlers are added together so that either outcome can remove both.
				facebook.OnDataRetrievalSuccess += FinalizeTrackFacebookUserData;
				facebook.OnDataRetrievalFailed += OnFacebookDataRetrievalFailed;
				facebook.GetDataFromFacebook();
			}
			else
			{
				FinalizeTrackFacebookUserData();
			}
		}

		private void OnFacebookDataRetrievalFailed()
		{
			// The failure path only unsubscribes; no event is sent.
			FacebookModel facebook = Things.Get<FacebookModel>();
			facebook.OnDataRetrievalFailed -= OnFacebookDataRetrievalFailed;
			facebook.OnDataRetrievalSuccess -= FinalizeTrackFacebookUserData;
		}

		private void FinalizeTrackFacebookUserData()
		{
			FacebookModel facebook = Things.Get<FacebookModel>();
			facebook.OnDataRetrievalFailed -= OnFacebookDataRetrievalFailed;
			facebook.OnDataRetrievalSuccess -= FinalizeTrackFacebookUserData;
			// HasValidData is checked again, so a success callback that still leaves the model
			// without valid data sends nothing.
			if (!facebook.HasValidData) return;

			UserData userData = trackingManager.GetEvent<UserData>(ETrackerType.LORBEREL);
			trackingManager.FillBasics(userData);

			userData.Facebook_id = AccessToken.CurrentAccessToken.UserId;
			userData.Full_name = facebook.FullName;
			userData.Is_account_verified = facebook.IsAccountVerified ? 1 : 0;
			userData.Facebook_business_token = facebook.BusinessToken;

			trackingManager.Track(userData, ETrackerType.LORBEREL);
		}
	}
}
