/*
 * Shows a read-only details popup for one actor taken from the popup's properties. Initialize
 * fetches the preview, stats and stars child widgets and initializes each before SetHeaderTitle
 * and SetInfos run, because SetInfos feeds the actor into those same widgets. The injected
 * factory, asset bundle model and callbacks are passed straight through to the 3D preview widget.
 */
namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CollectionMapDialog
{
    using ElroRia.Hellraiser.Actors.Common.Factories;
    using ElroRia.Hellraiser.Callbacks;
    using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
    using ElroRia.Hellraiser.UserInterfaces.Common;
    using ElroRia.Hellraiser.UserInterfaces.Common.Helper;
    using ElroRia.Hellraiser.UserInterfaces.Dialogs.Utils;
    using ElroRia.Hellraiser.UserInterfaces.Widgets.CharacterRelatedWidgets;
    using ElroRia.RockyCore.UserInterfaces.Views;
    using System.Collections.Generic;

    public class CharacterSimpleDetailsPopup : AViewController<CharacterSimpleDetailsPopupVO>
    {
        private HeaderWidget headerWidget;
        private CharacterPreviewWidget charPreviewWidget;
        private CharacterStatsWidget characterStatsWidget;
        private CharacterStarsWidget characterStarsWidget;

        [Inject]
        public ActorFactory actorFactory { get; set; }

        [Inject]
        public AssetBundleModel assetBundleModel { get; set; }

        [Inject]
        public GeneralCallbacks generalCallbacks { get; set; }

        public override void Initialize()
        {
            this.charPreviewWidget = this.GetWidgetInstance<CharacterPreviewWidget>();
            this.charPreviewWidget.Init(this.UiManager.RenderCameraComponent, this.assetBundleModel, this.generalCallbacks, this.actorFactory);

            this.characterStatsWidget = this.GetWidgetInstance<CharacterStatsWidget>();
            this.characterStatsWidget.Init();

            this.characterStarsWidget = this.GetWidgetInstance<CharacterStarsWidget>();
            // The stars widget gets a null first argument and two flags here; ConfigStars in
            // SetInfos supplies the actual counts later.
            this.characterStarsWidget.Init(null, false, true);

            this.SetHeaderTitle();
            this.SetInfos();
        }

        private void SetHeaderTitle()
        {
            // Builds a TextMesh Pro rich-text title: the class's inline sprite name wrapped in a
            // size tag, followed by the actor's name. The header's close action closes this popup.
            string title = "<size=100><sprite name=" + ClassInformationSO.GetInLineName(this.Properties.ActorDataModel.ClassType) + "></size>" + this.Properties.ActorDataModel.Name;
            HeaderWidget headerWidget = this.GetWidgetInstance<HeaderWidget>();
            headerWidget.Initialize(title, this.Close);
        }

        private void SetInfos()
        {
            int starMax = Properties.ActorDataModel.Stars;
            var actorDataModel = Properties.ActorDataModel;
            charPreviewWidget.Set3DPreview(actorDataModel);
            // All three star arguments are the actor's own Stars value, so the maximum and the
            // current count are equal.
            characterStarsWidget.ConfigStars(starMax, actorDataModel.Stars, actorDataModel.Stars);
            ECharacterStatsPieces pieces = ECharacterStatsPieces.CurrentXP | ECharacterStatsPieces.Attributes | ECharacterStatsPieces.Skills;
            characterStatsWidget.SetActorInformation(actorDataModel, pieces, new List<int>());
        }
    }
}
