/*
 * Runs the hero management dialog. It holds a main hero list widget, a 3D preview widget and a
 * stack of content panels (main, upgrade, chaos merge, promotion, spirit skulls). Initialize fills
 * the list with heroes plus chaos-merge entries and pushes the main panel as the stack's bottom.
 * The Show methods create a panel once and push it; the top panel receives hero selections and
 * supplies the list's filter extension. Close steps back one panel at a time. When only the bottom
 * panel is left, FinalizeClose runs the close callback, destroys the widgets, resets the quest
 * guide steps and closes the dialog.
 */
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Factories;
using ElroRia.Hellraiser.Advisor;
using ElroRia.Hellraiser.Advisor.Enums;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.CharacterManagement.Commands;
using ElroRia.Hellraiser.Common.DataProviders;
using DataProviders = ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Equipment.Commands;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.Helpers.Factories;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Quests.Helpers;
using ElroRia.Hellraiser.Tracking;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.Utils;
using ElroRia.Hellraiser.UserInterfaces.Widgets.CharacterManagementScreens;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.UserInterfaces.Views;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterManagementDialog
{
  public class CharacterManagementDialog : AViewController<CharacterManagementDialogVO>
  {
    /// <summary>
    /// Hero clicks in this list are forwarded to OnHeroSelect, which passes them to the top panel.
    /// </summary>
    private MainCharacterListWidget _mainCharacterListWidget;
    private CharacterManagementChaosMergeWidget _chaosMergeWidget;
    private CharacterManagementPromotionWidget _promotionWidget;
    private CharacterManagementUpgradeWidget _upgradeWidget;
    private CharacterManagementSpiritSkullsWidget _spiritSkullsWidget;
    private CharacterManagementMainWidget _mainWidget;
    public CharacterPreviewWidget CharacterPreviewWidget;
    /// <summary>
    /// The top entry is the visible panel; the main widget pushed in Initialize stays at the
    /// bottom, so Close can tell when to finish.
    /// </summary>
    private Stack<ICharactermanagementContent> _openContents;

    public CharacterManagementDialog()
    {
    }

    [Inject]
    public ActorsBalancingModel ActorBalancingModel { get; set; }

    [Inject]
    public ActorFactory ActorFactory { get; set; }

    [Inject]
    public AssetBundleModel AssetBundleModel { get; set; }

    [Inject]
    public GeneralCallbacks GeneralCallbacks { get; set; }

    [Inject]
    public CashModel CashModel { get; set; }

    [Inject]
    public ConstantBalancingModel ConstantBalancingModel { get; set; }

    [Inject]
    public HeroesInventoryModel HeroesInventoryModel { get; set; }

    [Inject]
    public HeroSellPreServerSignal HeroSellPreServerSignal { get; set; }

    [Inject]
    public CharacterManagementCallbacks CharacterManagementCallbacks { get; set; }

    [Inject]
    public EquipmentBalancingModel EquipmentBalancingModel { get; set; }

    [Inject]
    public UpgradeEquipmentPreServerSignal UpgradeEquipmentPreServerSignal { get; set; }

    [Inject]
    public EvolutionBalancingModel EvolutionBalancingModel { get; set; }

    [Inject]
    public CombinationCostModel CombinationCostModel { get; set; }

    [Inject]
    public FusionsBalancingModel FusionsBalancingModel { get; set; }

    [Inject]
    public DoEvolutionPreServerSignal DoEvolutionPreServerSignal { get; set; }

    [Inject]
    public DoChaosMergePreServerSignal DoChaosMergePreServerSignal { get; set; }

    [Inject]
    public SendProtoNetMessageSignal SendProtoNetMessageSignal { get; set; }

    public MainCharacterListWidget MainCharacterListWidget
    {
      get
      {
        return this._mainCharacterListWidget;
      }
    }

    public override void Initialize()
    {
      // The base setup runs first, before any widget is fetched.
      base.Initialize();
      // Must exist before ShowContent, OnHeroSelect or Close touch it.
      this._openContents = new Stack<ICharactermanagementContent>();
      this._mainCharacterListWidget = this.GetWidgetInstance<MainCharacterListWidget>();
      this._mainCharacterListWidget.Initialize(new Action<ActorDataModel, CharacterIconWidget>(this.OnHeroSelect), this.HeroSellPreServerSignal, this.CharacterManagementCallbacks, this.HeroesInventoryModel, this.UiManager, this.CashModel, this.ConstantBalancingModel, this.FusionsBalancingModel, this.SendProtoNetMessageSignal);
      // Removed again in FinalizeClose.
      this._mainCharacterListWidget.OnElementalsToggledListener += new Action<bool>(this.OnElementalsToggled);
      this.CharacterPreviewWidget = this.GetWidgetInstance<CharacterPreviewWidget>();
      this.CharacterPreviewWidget.Init(this.UiManager.RenderCameraComponent, this.AssetBundleModel, this.GeneralCallbacks, this.ActorFactory);
      // Regular heroes come first and chaos-merge entries after them; for example, 10 heroes and 2
      // chaos-merge entries give a 12-entry list with the model's cap.
      List<object> data1 = new List<object>();
      List<ActorDataModel> heroes = this.HeroesInventoryModel.GetHeroes();
      for (int index = 0; index < heroes.Count; ++index)
        data1.Add((object) heroes[index]);
      List<ChaosMergeDataModel> chaosMergeHeros = this.HeroesInventoryModel.GetChaosMergeHeros();
      for (int index = 0; index < chaosMergeHeros.Count; ++index)
        data1.Add((object) chaosMergeHeros[index]);
      this._mainCharacterListWidget.SetData(data1, this.HeroesInventoryModel.Cap);
      this._mainWidget = this.GetWidgetInstance<CharacterManagementMainWidget>();
      this._mainWidget.Init(this);
      // Pushed as the first entry, so a Close while it is alone finalizes the dialog instead of
      // popping.
      this.ShowContent((ICharactermanagementContent) this._mainWidget);
      // Fires the advisor trigger for this screen with no callbacks.
      DataProviders.Things.Get<AdviserManager>().Trigger(EAdvisorTrigger.CharacterManagement, (Action) null, (Action) null);
      this.TrackReady();
    }

    /// <summary>
    /// The widget is created and given Actor only on the first call; later calls just push the
    /// existing widget again. Each push needs its own Close to pop. The same pattern is used by the
    /// three Show methods below.
    /// </summary>
    public void ShowUpgrade(ActorDataModel Actor)
    {
      if ((UnityEngine.Object) this._upgradeWidget == (UnityEngine.Object) null)
      {
        this._upgradeWidget = this.GetWidgetInstance<CharacterManagementUpgradeWidget>();
        this._upgradeWidget.Init(this, Actor);
      }
      this.ShowContent((ICharactermanagementContent) this._upgradeWidget);
    }

    public void ShowChaosMerge(ActorDataModel Actor)
    {
      if ((UnityEngine.Object) this._chaosMergeWidget == (UnityEngine.Object) null)
      {
        this._chaosMergeWidget = this.GetWidgetInstance<CharacterManagementChaosMergeWidget>();
        this._chaosMergeWidget.Init(this, Actor);
      }
      this.ShowContent((ICharactermanagementContent) this._chaosMergeWidget);
    }

    public void ShowPromotion(ActorDataModel Actor)
    {
      if ((UnityEngine.Object) this._promotionWidget == (UnityEngine.Object) null)
      {
        this._promotionWidget = this.GetWidgetInstance<CharacterManagementPromotionWidget>();
        this._promotionWidget.Init(this, Actor);
      }
      this.ShowContent((ICharactermanagementContent) this._promotionWidget);
    }

    public void ShowSpiritSkulls(ActorDataModel Actor)
    {
      if ((UnityEngine.Object) this._spiritSkullsWidget == (UnityEngine.Object) null)
      {
        this._spiritSkullsWidget = this.GetWidgetInstance<CharacterManagementSpiritSkullsWidget>();
        this._spiritSkullsWidget.Init(this, Actor);
      }
      this.ShowContent((ICharactermanagementContent) this._spiritSkullsWidget);
    }

    /// <summary>
    /// Turning elementals on opens the spirit skulls panel with no actor. Turning them off calls
    /// Close, which pops whichever panel is on top, or finalizes if only the main panel is open.
    /// </summary>
    private void OnElementalsToggled(bool isOn)
    {
      if (isOn)
        this.ShowSpiritSkulls((ActorDataModel) null);
      else
        this.Close();
    }

    /// <summary>
    /// Hides the current top before pushing, shows the new top, and points the list's filter
    /// extension at that panel's FilterExstension so the list reflects the visible panel.
    /// </summary>
    private void ShowContent(ICharactermanagementContent content)
    {
      if (this._openContents.Count > 0)
        this._openContents.Peek().OnHide();
      this._openContents.Push(content);
      this._openContents.Peek().OnShow();
      this._mainCharacterListWidget.SetFilterExtensionFunction(new MainCharacterListWidget.FilterExtensionFunction(this._openContents.Peek().FilterExstension));
    }

    /// <summary>
    /// Started here and stopped in OnDisable under the same key, so each enable and disable period
    /// is tracked.
    /// </summary>
    private void OnEnable()
    {
      DataProviders.Things.Get<TrackingManager>().StartPerformanceTracking("CHARACTER_MANAGEMENT_DIALOG");
    }

    private void OnDisable()
    {
      DataProviders.Things.Get<TrackingManager>().StopPerformanceTracking("CHARACTER_MANAGEMENT_DIALOG");
    }

    /// <summary>
    /// Ignores clicks while no panel is on the stack.
    /// </summary>
    protected void OnHeroSelect(ActorDataModel pActorDataModel, CharacterIconWidget pIconWidget)
    {
      if (this._openContents.Count <= 0)
        return;
      this._openContents.Peek().OnHeroSelect(pActorDataModel, pIconWidget);
    }

    /// <summary>
    /// With [main, upgrade] the upgrade panel is hidden and popped and main is shown again; with
    /// only [main] the whole dialog is finalized.
    /// </summary>
    public override void Close()
    {
      if (this._openContents.Count > 1)
      {
        this._openContents.Peek().OnHide();
        this._openContents.Pop();
        this._openContents.Peek().OnShow();
      }
      else
        this.FinalizeClose();
    }

    /// <summary>
    /// The caller's close callback runs first. Then the toggle listener is removed and each panel
    /// is destroyed; the Unity null checks skip panels that were never created or are already
    /// destroyed. Quest guide steps are reset and base.Close comes last.
    /// </summary>
    private void FinalizeClose()
    {
      if (this.Properties.OnCloseCallback != null)
        this.Properties.OnCloseCallback();
      this._mainCharacterListWidget.OnElementalsToggledListener -= new Action<bool>(this.OnElementalsToggled);
      if ((UnityEngine.Object) this._mainCharacterListWidget != (UnityEngine.Object) null)
        this._mainCharacterListWidget.Destroy();
      if ((UnityEngine.Object) this._chaosMergeWidget != (UnityEngine.Object) null)
        this._chaosMergeWidget.Destroy();
      if ((UnityEngine.Object) this._upgradeWidget != (UnityEngine.Object) null)
        this._upgradeWidget.Destroy();
      if ((UnityEngine.Object) this._promotionWidget != (UnityEngine.Object) null)
        this._promotionWidget.Destroy();
      if ((UnityEngine.Object) this._spiritSkullsWidget != (UnityEngine.Object) null)
        this._spiritSkullsWidget.Destroy();
      if ((UnityEngine.Object) this._mainWidget != (UnityEngine.Object) null)
        this._mainWidget.Destroy();
      this.ResetAllQuestGuide();
      base.Close();
    }

    /// <summary>
    /// Resets the four quest guide steps reached from this dialog so a later guide can start them
    /// again.
    /// </summary>
    private void ResetAllQuestGuide()
    {
      QuestGuideHelper.ResetStep("CharPromotion");
      QuestGuideHelper.ResetStep("CharChaosMerge");
      QuestGuideHelper.ResetStep("EquipmentDialog");
      QuestGuideHelper.ResetStep("CharUpgrade");
    }
  }
}
