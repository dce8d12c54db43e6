using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.Handshake.VersionCheck;
using ElroRia.Hellraiser.OfflineMode.FakeServerResponses.Commands;
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.OfflineMode.FakeServerResponses
{
	public class FakeVersionCheckSignal : ServerClientSignal
	{
	}

	/// <summary>
	/// Accepts the client's version as the server's: the offline server runs whatever the client
	/// runs, with the assets the client ships in its streaming assets folder.
	/// </summary>
	public class FakeVersionCheckCommand : AFakeServerResponseCommand<Request, Response>
	{
		protected override Response CreateFakeResponse()
		{
			return new Response
			{
				error = ErrorCodes.OK,
				serverVersion = RequestData.clientVersion,
				assetVersion = RequestData.clientVersion,
				assetFileServerUrl = new System.Uri(UnityEngine.Application.streamingAssetsPath + "/").AbsoluteUri,
			};
		}

		protected override Net.Generated.Commands OutCommandId { get { return Net.Generated.Commands.VersionCheck; } }
	}
}
