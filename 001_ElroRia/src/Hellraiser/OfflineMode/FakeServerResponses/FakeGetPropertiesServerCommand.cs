/*
 * Answers a get-properties request from the device's account preferences: it walks every
 * EPreferenceKey value and returns each key that has a stored entry as its enum name paired with
 * its stored string. Keys with no entry are left out of the reply.
 */
using System;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.Account.GetProperties;
using ElroRia.Hellraiser.OfflineMode.FakeServerResponses.Commands;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;

namespace ElroRia.Hellraiser.OfflineMode.FakeServerResponses
{
	public class FakeGetPropertiesServerSignal : ServerClientSignal
	{
	}

	/// <summary>
	/// Offline, the account's properties are the preferences kept on the device: each key that is
	/// set comes back with its stored value.
	/// </summary>
	public class FakeGetPropertiesServerCommand : AFakeServerResponseCommand<Request, Response>
	{
		protected override Response CreateFakeResponse()
		{
			IAccountPreferenceModel preferenceModel = Things.Get<IAccountPreferenceModel>();
			Response response = new Response { error = ErrorCodes.OK };

			foreach (EPreferenceKey key in Enum.GetValues(typeof(EPreferenceKey)))
			{
				// Unset keys are skipped, so an empty store still gives an OK reply, only with no
				// properties.
				if (preferenceModel.HasKey(key))
				{
					response.properties.Add(new Property { key = key.ToString(), value = preferenceModel.GetString(key, string.Empty, false) });
				}
			}

			return response;
		}

		protected override Net.Generated.Commands OutCommandId { get { return Net.Generated.Commands.GetProperties; } }
	}
}
