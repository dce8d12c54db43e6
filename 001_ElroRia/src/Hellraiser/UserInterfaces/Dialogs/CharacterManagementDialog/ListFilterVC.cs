/*
 * Maps values of T to UI toggles plus one "all" toggle and keeps the "all" toggle in step with the
 * individual ones. It raises OnFiltersChanged once after each user change. Initialize must run
 * before AddAllToggle and AddToggle, because it creates the collections.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterManagementDialog
{
  public class ListFilterVC<T>
  {
    protected Toggle _toggleAll;
    private Dictionary<T, Toggle> togglesByType;
    private List<Toggle> toggles;
    public Action OnFiltersChanged;

    /// <summary>
    /// For example, with "all" off and attack off, Filter(attack) is false. A type with no
    /// registered toggle always passes.
    /// </summary>
    public virtual bool Filter(T obj)
    {
      if (this._toggleAll.isOn)
        return true;
      if (this.togglesByType.ContainsKey(obj))
        return this.togglesByType[obj].isOn;
      return true;
    }

    public virtual void Initialize()
    {
      this.togglesByType = new Dictionary<T, Toggle>();
      this.toggles = new List<Toggle>();
    }

    public void AddAllToggle(Toggle toggle)
    {
      this._toggleAll = toggle;
      this._toggleAll.onValueChanged.AddListener(new UnityAction<bool>(this.OnToogleAll));
    }

    /// <summary>
    /// Dictionary.Add throws ArgumentException if the same type is added twice.
    /// </summary>
    public void AddToggle(T type, Toggle toggle)
    {
      this.togglesByType.Add(type, toggle);
      this.toggles.Add(toggle);
      toggle.onValueChanged.AddListener(new UnityAction<bool>(this.OnToggle));
    }

    /// <summary>
    /// Detaches the per-type listeners and clears the map; the toggle list and the "all" listener
    /// remain.
    /// </summary>
    public virtual void Destroy()
    {
      this.RemoveToggleListeners();
      this.togglesByType.Clear();
    }

    private void AddToggleListeners()
    {
      for (int index = 0; index < this.toggles.Count; ++index)
        this.toggles[index].onValueChanged.AddListener(new UnityAction<bool>(this.OnToggle));
    }

    private void RemoveToggleListeners()
    {
      for (int index = 0; index < this.toggles.Count; ++index)
        this.toggles[index].onValueChanged.RemoveListener(new UnityAction<bool>(this.OnToggle));
    }

    /// <summary>
    /// Each toggle's listener is detached while its value is set, so OnToggle and CheckAllToggle do
    /// not run once per toggle. The list is updated once at the end.
    /// </summary>
    public void OnToogleAll(bool isOn)
    {
      for (int index = 0; index < this.toggles.Count; ++index)
      {
        Toggle toggle = this.toggles[index];
        toggle.onValueChanged.RemoveListener(new UnityAction<bool>(this.OnToggle));
        toggle.isOn = isOn;
        toggle.onValueChanged.AddListener(new UnityAction<bool>(this.OnToggle));
      }
      this.UpdateFilteredList();
    }

    private void OnToggle(bool isOn)
    {
      this.CheckAllToggle();
      this.UpdateFilteredList();
    }

    /// <summary>
    /// Detaches OnToogleAll while setting "all", so turning one toggle off clears "all" without
    /// switching all the others off too.
    /// </summary>
    private void CheckAllToggle()
    {
      this._toggleAll.onValueChanged.RemoveListener(new UnityAction<bool>(this.OnToogleAll));
      this._toggleAll.isOn = this.AreAllOn();
      this._toggleAll.onValueChanged.AddListener(new UnityAction<bool>(this.OnToogleAll));
    }

    /// <summary>
    /// Returns true for an empty toggle list.
    /// </summary>
    private bool AreAllOn()
    {
      for (int index = 0; index < this.toggles.Count; ++index)
      {
        if (!this.toggles[index].isOn)
          return false;
      }
      return true;
    }

    protected void UpdateFilteredList()
    {
      if (this.OnFiltersChanged == null)
        return;
      this.OnFiltersChanged();
    }
  }
}
