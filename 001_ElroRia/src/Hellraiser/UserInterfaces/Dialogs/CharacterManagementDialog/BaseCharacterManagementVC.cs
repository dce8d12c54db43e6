/*
 * Fills a horizontal scroll view with the heroes from the inventory model and binds each entry to
 * a CharacterIconWidget. It keeps a "count/cap" label and the list in step with the hero added and
 * removed callbacks. Initialize must run after the injected properties are set. It builds the data
 * with ConvertToData, gives it to the scroll view with OnDataChanged as the entry binder, sets the
 * most-powerful-first order, wires the "SortToggle" button and subscribes to the callbacks that
 * OnDestroy unsubscribes. Subclasses override the virtual hooks, and icon clicks go through
 * OnItemClick to OnHeroSelect, which does nothing here.
 */
using Assets.ThirdParty.Gui;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.Factories;
using ElroRia.Hellraiser.Helpers.Factories;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.UserInterface.Widgets;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterManagementDialog
{
  public class BaseCharacterManagementVC<T> : AViewController<T> where T : BaseCharacterManagementPropertiesVO
  {
    [SerializeField]
    protected SimpleScrollViewHorizontal scrollView;
    [SerializeField]
    protected TextMeshProUGUI txtHeroCountField;
    /// <summary>
    /// Stays null when no "SortToggle" container is found; OnChangeSort is only attached when it
    /// exists, so the handler can use it without a check.
    /// </summary>
    private UIButton _sortingButton;
    /// <summary>
    /// Records which of the two comparisons is active so OnChangeSort knows which one to switch to.
    /// </summary>
    protected HeroSorting currentHeroSorting;

    public BaseCharacterManagementVC()
    {
    }

    [Inject]
    public HeroesInventoryModel HeroesInventoryModel { get; set; }

    [Inject]
    public IconFactory IconFactory { get; set; }

    [Inject]
    public CharacterManagementCallbacks CharacterManagementCallbacks { get; set; }

    public override void Initialize()
    {
      List<object> convertToData = this.ConvertToData();
      // OnDataChanged is called with each entry GameObject and its data item, so it must turn that
      // object into a shown icon.
      this.scrollView.Initialize(convertToData, new Vector2(1f, 0.0f), (MonoBehaviour) null, new Action<GameObject, object>(this.OnDataChanged));
      this.scrollView.SetSorting(new Comparison<object>(ActorSortingHelpers.SortActorsMostPowerFullFirst));
      this.currentHeroSorting = HeroSorting.MostPowerFullFirst;
      this._sortingButton = this.GetButtonByContainerName("SortToggle");
      if (this._sortingButton != null)
      {
        this._sortingButton.onClick.AddListener(new UnityAction(this.OnChangeSort));
        // The button shows no label; the sort direction is shown by rotating its image in
        // OnChangeSort.
        this._sortingButton.text = string.Empty;
      }
      if (this.txtHeroCountField != null)
        this.txtHeroCountField.text = this.scrollView.DataList.Count.ToString() + "/" + this.HeroesInventoryModel.Cap;
      // These subscriptions are undone in OnDestroy; the pair must stay matched or the callbacks
      // keep a destroyed view alive.
      this.CharacterManagementCallbacks.OnHeroAddedCallback.AddListener(new Action<ActorDataModel>(this.OnHeroAdded));
      this.CharacterManagementCallbacks.OnHeroRemovedCallback.AddListener(new Action<ActorDataModel>(this.OnHeroRemoved));
    }

    /// <summary>
    /// Flips between the two orders and turns the button image 180 degrees for
    /// least-powerful-first, then back to zero. ForceUpdateData makes the visible entries take the
    /// new order.
    /// </summary>
    private void OnChangeSort()
    {
      if (this.currentHeroSorting == HeroSorting.MostPowerFullFirst)
      {
        this.currentHeroSorting = HeroSorting.LessPowerFullFirst;
        this.scrollView.SetSorting(new Comparison<object>(ActorSortingHelpers.SortActorsLessPowerFullFirst));
        this._sortingButton.image.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 180f);
      }
      else
      {
        this.currentHeroSorting = HeroSorting.MostPowerFullFirst;
        this.scrollView.SetSorting(new Comparison<object>(ActorSortingHelpers.SortActorsMostPowerFullFirst));
        this._sortingButton.image.transform.localEulerAngles = Vector3.zero;
      }
      this.scrollView.ForceUpdateData();
    }

    protected override void OnDestroy()
    {
      // Removing with newly built delegates works because delegate equality compares the target
      // and the method.
      this.CharacterManagementCallbacks.OnHeroAddedCallback.RemoveListener(new Action<ActorDataModel>(this.OnHeroAdded));
      this.CharacterManagementCallbacks.OnHeroRemovedCallback.RemoveListener(new Action<ActorDataModel>(this.OnHeroRemoved));
      base.OnDestroy();
    }

    protected virtual void OnHeroAdded(ActorDataModel actorDataModel)
    {
      this.scrollView.AddItem((object) actorDataModel);
      // Recomputed after the add, so the numerator includes the new hero.
      this.txtHeroCountField.text = this.scrollView.DataList.Count.ToString() + "/" + this.HeroesInventoryModel.Cap;
    }

    protected virtual void OnHeroRemoved(ActorDataModel actorDataModel)
    {
      this.scrollView.RemoveItem((object) actorDataModel);
      this.txtHeroCountField.text = this.scrollView.DataList.Count.ToString() + "/" + this.HeroesInventoryModel.Cap;
    }

    /// <summary>
    /// Copies the heroes into a List&lt;object&gt; because the scroll view works with untyped data;
    /// overriding it changes what Initialize shows.
    /// </summary>
    protected virtual List<object> ConvertToData()
    {
      List<object> objList = new List<object>();
      List<ActorDataModel> heroes = this.HeroesInventoryModel.GetHeroes();
      for (int index = 0; index < heroes.Count; ++index)
        objList.Add(heroes[index]);
      return objList;
    }

    protected virtual void OnDataChanged(GameObject scrollentryview, object data)
    {
      CharacterIconWidget component = scrollentryview.GetComponent<CharacterIconWidget>();
      // The "as" cast gives null for data that is not an ActorDataModel, and that null is what
      // reaches Init.
      ActorDataModel data1 = data as ActorDataModel;
      component.Init(data1);
      component.AddClickCallback(new Action<ActorDataModel, CharacterIconWidget>(this.OnItemClick));
      component.Show();
      this.UpdateSelection(component);
    }

    /// <summary>
    /// Clears the mark, then ORs in a match for each selected item by comparing HeroID with
    /// ServerID, so one match keeps it on. For example, with selected IDs [5, 9] and an icon with
    /// ID 9, the mark is false after 5 and true after 9. The hard cast throws if selected data is
    /// not an ActorDataModel.
    /// </summary>
    protected virtual void UpdateSelection(CharacterIconWidget icon)
    {
      bool isEnabled = false;
      icon.SetSelection(isEnabled);
      for (int index = 0; index < this.scrollView.SelectedItemData.Count; ++index)
      {
        ActorDataModel selected = (ActorDataModel) this.scrollView.SelectedItemData[index];
        isEnabled |= selected != null && icon.HeroID == selected.ServerID;
        icon.SetSelection(isEnabled);
      }
    }

    protected virtual void OnItemClick(ActorDataModel actorDataModel, CharacterIconWidget icon)
    {
      this.OnHeroSelect(icon.gameObject, actorDataModel);
    }

    /// <summary>
    /// Empty hook; subclasses decide what a selection does.
    /// </summary>
    protected virtual void OnHeroSelect(GameObject scrollentryview, object data)
    {
    }
  }
}
