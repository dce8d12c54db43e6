/*
 * Sets up an alliance dialog that holds three tabbed widgets: proposals, create and search.
 * Initialize finds the tabbed content controller, gets each widget from it and passes it the
 * injected services and UI manager each one needs. The injected properties must be set before
 * Initialize runs.
 */
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.Factories;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.Localization.Models;
using ElroRia.Hellraiser.UserInterfaces.Common.Components.TabbedContent;
using ElroRia.Hellraiser.UserInterfaces.Widgets.Alliance;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.UserInterfaces.Views;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.JoinAllianceDialog
{
    public class JoinAllianceDialog : AViewController
    {
        [Inject]
        public AccountCallbacks AccountCallbacks { get; set; }

        [Inject]
        public SendProtoNetMessageSignal SendServerMessage { get; set; }

        [Inject]
        public LocaModel LocaModel { get; set; }

        [Inject]
        public AssetBundleModel AssetBundleModel { get; set; }

        [Inject]
        public AccountDataModel AccountDataModel { get; set; }

        [Inject]
        public IconFactory IconFactory { get; set; }

        private TabbedContentWidgetController tabbedContentHelper;
        private AllianceProposalsWidget _allianceProposalsWidget;
        private CreateAllianceWidget _createAllianceWidget;
        private SearchAllianceWidget _searchAllianceWidget;

        public override void Initialize()
        {
            // All three widgets are looked up through this controller, so it must be present on
            // the dialog.
            tabbedContentHelper = GetWidgetInstance<TabbedContentWidgetController>();

            _allianceProposalsWidget = tabbedContentHelper.GetWidgetInstance<AllianceProposalsWidget>();
            // The proposals widget is used without a null check, so the tabbed content must
            // contain it.
            _allianceProposalsWidget.Initialize(AccountCallbacks, SendServerMessage, UiManager, IconFactory, LocaModel);

            _createAllianceWidget = tabbedContentHelper.GetWidgetInstance<CreateAllianceWidget>();
            // The create widget is optional, and it is skipped when the tabbed content doesn't
            // include it.
            if (_createAllianceWidget != null)
            {
                // It also receives Close, this dialog's GameObject and the account's alliance
                // model.
                _createAllianceWidget.Initialize(SendServerMessage, LocaModel, AccountCallbacks, Close, AssetBundleModel, AccountDataModel.AllianceModel, UiManager, gameObject);
            }

            _searchAllianceWidget = tabbedContentHelper.GetWidgetInstance<SearchAllianceWidget>();
            // Like proposals, search is required, since a missing widget would throw here.
            _searchAllianceWidget.Initialize(AccountCallbacks, SendServerMessage, UiManager, IconFactory);
        }
    }
}
