/*
 * Wires an "all" toggle and six equipment-slot toggles into a ListFilterVC<EquipmentSlotType> and
 * sets the localized label and title. It exposes the filter check and the change event to callers.
 * Initialize must run before Filter or the listener methods, because they use the filter object it
 * creates.
 */
using ElroRia.Hellraiser.Net.Generated;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Core.Localization;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterManagementDialog
{
  public class EquipmentSlotTypeFilterWidget : MonoBehaviour
  {
    [SerializeField]
    protected Toggle _toggleAll;
    [SerializeField]
    protected TextMeshProUGUI _toggleAllText;
    [SerializeField]
    private Toggle _toggleAttack;
    [SerializeField]
    private Toggle _toggleDefense;
    [SerializeField]
    private Toggle _toggleHealth;
    [SerializeField]
    private Toggle _toggleAdvance;
    [SerializeField]
    private Toggle _toggleEscalate;
    [SerializeField]
    private Toggle _toggleMaintain;
    [SerializeField]
    private TextMeshProUGUI TitleTxt;
    /// <summary>
    /// Created in Initialize; it owns the toggle state logic.
    /// </summary>
    private ListFilterVC<EquipmentSlotType> EquipmentSlotTypeFilter;

    public void Initialize()
    {
      this.EquipmentSlotTypeFilter = new ListFilterVC<EquipmentSlotType>();
      this.EquipmentSlotTypeFilter.Initialize();
      this._toggleAllText.text = Localize.Text("equipment_type_filter_all");
      // Registered before the slot toggles, because their change handler updates the "all" toggle.
      this.EquipmentSlotTypeFilter.AddAllToggle(this._toggleAll);
      this.EquipmentSlotTypeFilter.AddToggle(EquipmentSlotType.attack, this._toggleAttack);
      this.EquipmentSlotTypeFilter.AddToggle(EquipmentSlotType.defense, this._toggleDefense);
      this.EquipmentSlotTypeFilter.AddToggle(EquipmentSlotType.health, this._toggleHealth);
      this.EquipmentSlotTypeFilter.AddToggle(EquipmentSlotType.advance, this._toggleAdvance);
      this.EquipmentSlotTypeFilter.AddToggle(EquipmentSlotType.escalate, this._toggleEscalate);
      this.EquipmentSlotTypeFilter.AddToggle(EquipmentSlotType.maintain, this._toggleMaintain);
      this.TitleTxt.text = Localize.Text("character_list_filter_class");
    }

    /// <summary>
    /// True when "all" is on or the slot has no toggle; otherwise it is the state of that slot's
    /// toggle.
    /// </summary>
    public bool Filter(EquipmentSlotType classType)
    {
      return this.EquipmentSlotTypeFilter.Filter(classType);
    }

    /// <summary>
    /// The callback fires after any toggle change, including a change made through the "all"
    /// toggle.
    /// </summary>
    public void AddFilterChangedListener(Action call)
    {
      this.EquipmentSlotTypeFilter.OnFiltersChanged += call;
    }

    public void RemoveFilterChangedListener(Action call)
    {
      this.EquipmentSlotTypeFilter.OnFiltersChanged -= call;
    }
  }
}
