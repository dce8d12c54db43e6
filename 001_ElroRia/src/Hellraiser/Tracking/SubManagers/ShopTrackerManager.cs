/*
 * Builds LORBEREL shop events. Each event object comes from the TrackingManager and gets its
 * common fields from FillBasics. The shop-specific fields come from the TrackingModel and the
 * given device info. Session ids use invariant number formatting, so the text does not depend on
 * the device culture. Timestamps come from TimeHelper in seconds and milliseconds, except for the
 * payment-shop click, whose time is supplied by the caller.
 */
using System;
using System.Globalization;
using Elroria.Core.Tracking;
using ElroRia.Hellraiser.Helpers.Extensions;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.Hellraiser.Tracking.DeviceInfo;
using ElroRia.Hellraiser.Tracking.Enums;

namespace ElroRia.Hellraiser.Tracking.SubManagers
{

	/// <summary>
	/// Sends shop view, payment-shop click, checkout and tab click events to LORBEREL, each tagged
	/// with the session and shop or store ids.
	/// </summary>
	internal class ShopTrackerManager
	{
		TrackingManager manager;
		TrackingModel model;

		public ShopTrackerManager(TrackingManager trackingManager, TrackingModel trackingModel)
		{
			manager = trackingManager;
			model = trackingModel;
		}
		public void TrackShopLoaded(DeviceInfoModel deviceInfos)
		{
			ShopLoaded theEvent = manager.GetEvent<ShopLoaded>(ETrackerType.LORBEREL);
			manager.FillBasics(theEvent);
			theEvent.SessionId = model.SessionId.ToString(NumberFormatInfo.InvariantInfo);
			theEvent.Client_timestamp = TimeHelper.GetUnixNow();
			// Milliseconds since the Unix epoch, taken from the current UTC time and sent as an
			// invariant string.
			theEvent.Microtime = DateTime.UtcNow.ToUnixUtcTimeMilliseconds().ToString(NumberFormatInfo.InvariantInfo);
			// DeviceId is filled with the device category, not with a per-device id.
			theEvent.DeviceId = deviceInfos.DeviceCategory;
			theEvent.ShopId = model.ShopID;
			theEvent.ConnectionType = deviceInfos.ConnectionType;
			theEvent.StoreId = model.StoreId;
			manager.Track(theEvent, ETrackerType.LORBEREL);
		}

		public void TrackGamePaymentShopClick(int clickSourceId, int clickTimeInSeconds, DeviceInfoModel deviceInfos)
		{
			GamePaymentshopClick theEvent = manager.GetEvent<GamePaymentshopClick>(ETrackerType.LORBEREL);
			manager.FillBasics(theEvent);
			// The caller's click time in seconds is used, not the current time read here.
			theEvent.Client_timestamp = clickTimeInSeconds;
			theEvent.SessionId = model.SessionId.ToString(NumberFormatInfo.InvariantInfo);
			theEvent.ClickSourceId = clickSourceId;
			theEvent.StoreId = model.StoreId;
			theEvent.DeviceId = deviceInfos.DeviceCategory;
			theEvent.ConnectionType = deviceInfos.ConnectionType;
			manager.Track(theEvent, ETrackerType.LORBEREL);
		}

		public void TrackCheckOut()
		{
			CheckOut theEvent = manager.GetEvent<CheckOut>(ETrackerType.LORBEREL);
			manager.FillBasics(theEvent);
			theEvent.SessionId = model.SessionId.ToString(NumberFormatInfo.InvariantInfo);
			theEvent.Client_timestamp = TimeHelper.GetUnixNow();
			theEvent.Microtime = TimeHelper.GetUnixNowMilliseconds();
			theEvent.ShopId = model.ShopID;
			manager.Track(theEvent, ETrackerType.LORBEREL);
		}

		public void TrackShopClick(int shopCategoryId)
		{
			ShopClick theEvent = manager.GetEvent<ShopClick>(ETrackerType.LORBEREL);
			manager.FillBasics(theEvent);
			// This event stores its seconds timestamp in Date, not in Client_timestamp.
			theEvent.Date = TimeHelper.GetUnixNow();
			theEvent.SessionId = model.SessionId.ToString(NumberFormatInfo.InvariantInfo);
			theEvent.Microtime = TimeHelper.GetUnixNowMilliseconds();
			theEvent.ShopId = model.ShopID;
			theEvent.ParamType = "TAB";
			// The category id is sent as a tab name, and ParamType marks the value as a tab.
			theEvent.ParamValue = GetTabName(shopCategoryId);
			manager.Track(theEvent, ETrackerType.LORBEREL);
		}

		private string GetTabName(int shopCategoryId)
		{
			// Id -1 maps to tab-HC, 1 to tab-relic, 2 to tab-potions and 3 to tab-SC; any other
			// id, 0 included, maps to tab-unknown.
			switch (shopCategoryId)
			{
				case -1:
					return "tab-HC";
				case 1:
					return "tab-relic";
				case 2:
					return "tab-potions";
				case 3:
					return "tab-SC";
				default:
					return "tab-unknown";
			}
		}
	}
}
