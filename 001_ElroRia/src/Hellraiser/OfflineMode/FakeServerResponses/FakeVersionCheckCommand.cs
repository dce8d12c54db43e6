using ElroRia.Hellraiser.FileLoading.Models;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.Handshake.VersionCheck;
using ElroRia.Hellraiser.OfflineMode.FakeServerResponses.Commands;
using ElroRia.Hellraiser.Versions.Models;
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.OfflineMode.FakeServerResponses
{
	public class FakeVersionCheckSignal : ServerClientSignal
	{
	}

	/// <summary>
	/// Accepts the client's version as the server's: the offline server runs whatever the client
	/// runs, with the assets the client already has.
	/// </summary>
	public class FakeVersionCheckCommand : AFakeServerResponseCommand<Request, Response>
	{
		[Inject]
		public VersionsModel VersionsModel { get; set; }

		[Inject]
		public FileDataModel FileDataModel { get; set; }

		protected override Response CreateFakeResponse()
		{
			return new Response
			{
				error = ErrorCodes.OK,
				serverVersion = RequestData.clientVersion,
				assetVersion = VersionsModel.AssetsVersion,
				assetFileServerUrl = FileDataModel.BaseAssetPath,
			};
		}

		protected override Net.Generated.Commands OutCommandId { get { return Net.Generated.Commands.VersionCheck; } }
	}
}
