/*
 * Tears down app state on shutdown. It saves account preferences first, then disconnects and
 * disposes the socket service. After that it stops the quest manager and clears the asset bundle,
 * file data and special offer models.
 */
using strange.extensions.command.impl;
using Core.Net;
using ElroRia.Hellraiser.Quests.Models;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.FileLoading.Models;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.SpecialOffers;
using ElroRia.RockyCore.Preferences.Model;

namespace ElroRia.Hellraiser.Core.Commands
{
	class AppShutdownCommand : Command
	{
		[Inject]
		public ISocketService SocketService { get; set; }

		[Inject]
		public ActiveQuestManager QuestManager { get; set; }

		[Inject]
		public AssetBundleModel AssetBundleModel { get; set; }

		[Inject]
		public FileDataModel FileDataModel { get; set; }

		[Inject]
		public SpecialOffersModel SpecialOffersModel { get; set; }


		public override void Execute()
		{
			// The preference model comes from the Things lookup, not from injection like the other
			// dependencies, and is saved before any teardown step runs.
			Things.Get<IAccountPreferenceModel>().Save();
			SocketService.Disconnect(false);
			SocketService.Dispose();
			QuestManager.OnDestroy();
			AssetBundleModel.Clear();
			FileDataModel.Clear();
			SpecialOffersModel.Reset();
		}
	}
}
