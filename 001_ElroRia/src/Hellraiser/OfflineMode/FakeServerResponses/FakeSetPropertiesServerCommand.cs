/*
 * Answers a set-properties request by writing each sent key and value into the device's account
 * preferences, in the order sent, and then replying OK.
 */
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.Account.SetProperties;
using ElroRia.Hellraiser.OfflineMode.FakeServerResponses.Commands;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.Preferences.Model;

namespace ElroRia.Hellraiser.OfflineMode.FakeServerResponses
{
	public class FakeSetPropertiesServerSignal : ServerClientSignal
	{
	}

	/// <summary>
	/// Stores the sent properties in the preferences kept on the device, where
	/// FakeGetPropertiesServerCommand reads them back.
	/// </summary>
	public class FakeSetPropertiesServerCommand : AFakeServerResponseCommand<Request, Response>
	{
		protected override Response CreateFakeResponse()
		{
			IAccountPreferenceModel preferenceModel = Things.Get<IAccountPreferenceModel>();
			// An empty list writes nothing and still answers OK; a key sent twice is written
			// twice, and its later value is written last.
			for (int i = 0; i < RequestData.properties.Count; i++)
			{
				preferenceModel.SetString(RequestData.properties[i].key, RequestData.properties[i].value);
			}

			return new Response { error = ErrorCodes.OK };
		}

		protected override Net.Generated.Commands OutCommandId { get { return Net.Generated.Commands.SetProperties; } }
	}
}
