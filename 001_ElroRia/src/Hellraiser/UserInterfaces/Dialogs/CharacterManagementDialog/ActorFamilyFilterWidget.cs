/*
 * Builds a faction filter from a row of toggles. Initialize creates a ListFilterVC for
 * EFactionType, registers an "all" toggle and six faction toggles, and sets the localized labels.
 * Filter and the listener methods then forward to that instance, so Initialize has to run first.
 */
using System;
using Core.Localization;
using ElroRia.Hellraiser.Balancing.Enums;
using TMPro;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterManagementDialog
{
    public class ActorFamilyFilterWidget : MonoBehaviour
    {
        [SerializeField] protected UnityEngine.UI.Toggle _toggleAll;
        [SerializeField] protected TextMeshProUGUI _toggleAllText;
        [SerializeField] private UnityEngine.UI.Toggle _toggleNature;
        [SerializeField] private UnityEngine.UI.Toggle _toggleHuman;
        [SerializeField] private UnityEngine.UI.Toggle _toggleVampire;
        [SerializeField] private UnityEngine.UI.Toggle _toggleCorrupted;
        [SerializeField] private UnityEngine.UI.Toggle _toggleUndead;
        [SerializeField] private UnityEngine.UI.Toggle _toggleDemon;
        [SerializeField] private TextMeshProUGUI TitleTxt;

        /// <summary>
        /// Holds the EFactionType filter; it is null until Initialize runs.
        /// </summary>
        private ListFilterVC<EFactionType> ActorClassListFilter;

        public void Initialize()
        {
            // A fresh filter per call leaves any listeners attached to the previous instance.
            ActorClassListFilter = new ListFilterVC<EFactionType>();
            ActorClassListFilter.Initialize();

            // The "all" label reuses the equipment filter's text key.
            _toggleAllText.text = Localize.Text("equipment_type_filter_all");

            // The "all" toggle is registered first, then the faction toggles in alphabetical order
            // rather than in the order of the serialized fields.
            ActorClassListFilter.AddAllToggle(_toggleAll);
            ActorClassListFilter.AddToggle(EFactionType.Corrupted, _toggleCorrupted);
            ActorClassListFilter.AddToggle(EFactionType.Demon, _toggleDemon);
            ActorClassListFilter.AddToggle(EFactionType.Human, _toggleHuman);
            ActorClassListFilter.AddToggle(EFactionType.Nature, _toggleNature);
            ActorClassListFilter.AddToggle(EFactionType.Undead, _toggleUndead);
            ActorClassListFilter.AddToggle(EFactionType.Vampire, _toggleVampire);

            TitleTxt.text = Localize.Text("character_list_filter_family");
        }

        /// <summary>
        /// Forwards one faction value to the filter and returns its verdict.
        /// </summary>
        public bool Filter(EFactionType classType)
        {
            return ActorClassListFilter.Filter(classType);
        }

        public void AddFilterChangedListener(Action call)
        {
            ActorClassListFilter.OnFiltersChanged += call;
        }

        public void RemoveFilterChangedListener(Action call)
        {
            ActorClassListFilter.OnFiltersChanged -= call;
        }
    }
}
