using System;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Localization.Models;
using ElroRia.Hellraiser.UserInterfaces.Dialogs;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.RockyCore.Preferences.Enums;
using UnityEngine;
using ProtoColor = ElroRia.Hellraiser.Net.Generated.ProtoColor;

namespace ElroRia.Hellraiser.Account.Helpers
{
	public class AccountDataGenerator
	{
		/// <summary>
		/// Name and mail share one timestamp, the password one random secret; all three repeat for
		/// every instance created in the same process run.
		/// </summary>
		public readonly string defaultName = "NewGuest_" + todayNow;
		public readonly string defaultEmail = "NewGuest_" + todayNow + "0@guest.example";
		public readonly string defaultPassword = "NewPass_" + guestSecret;

		/// <summary>
		/// Static, so it is computed once when the type is first used, before any instance field.
		/// "FFFFFF" drops trailing zeros of the fraction, so the length can vary.
		/// </summary>
		private static readonly string todayNow = DateTime.UtcNow.ToString("yyyy.MM.dd.HH.mm.ss.FFFFFF");

		private static readonly string guestSecret = CreateGuestSecret();

		public static string CreateGuestSecret()
		{
			var bytes = new byte[16];
			using (var rng = System.Security.Cryptography.RandomNumberGenerator.Create())
			{
				rng.GetBytes(bytes);
			}
			return BitConverter.ToString(bytes).Replace("-", "");
		}
	}
}
