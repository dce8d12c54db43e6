/*
 * Builds a class-type filter from a row of toggles. Initialize creates a ListFilterVC, registers
 * the "all" toggle and one toggle per EClassType, and sets the localized labels. Filter and the
 * listener methods forward to that instance, so Initialize must run before them.
 */
using System;
using Core.Localization;
using ElroRia.Hellraiser.Balancing.Enums;
using TMPro;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterManagementDialog
{
    public class ActorClassFilterWidget : MonoBehaviour
    {
        [SerializeField] protected UnityEngine.UI.Toggle _toggleAll;
        [SerializeField] protected TextMeshProUGUI _toggleAllText;
        [SerializeField] private UnityEngine.UI.Toggle _toggleOffensive;
        [SerializeField] private UnityEngine.UI.Toggle _toggleDefensive;
        [SerializeField] private UnityEngine.UI.Toggle _toggleUniversal;
        [SerializeField] private UnityEngine.UI.Toggle _toggleSupport;
        [SerializeField] private UnityEngine.UI.Toggle _toggleMagic;
        [SerializeField] private TextMeshProUGUI TitleTxt;

        /// <summary>
        /// Null until Initialize runs.
        /// </summary>
        private ListFilterVC<EClassType> ActorClassListFilter;

        public void Initialize()
        {
            // Each Initialize call creates a new filter, so listeners added before a repeated call
            // stay attached to the previous instance.
            ActorClassListFilter = new ListFilterVC<EClassType>();
            ActorClassListFilter.Initialize();

            _toggleAllText.text = Localize.Text("equipment_type_filter_all");

            ActorClassListFilter.AddAllToggle(_toggleAll);
            ActorClassListFilter.AddToggle(EClassType.Offensive, _toggleOffensive);
            ActorClassListFilter.AddToggle(EClassType.Defensive, _toggleDefensive);
            ActorClassListFilter.AddToggle(EClassType.Universal, _toggleUniversal);
            ActorClassListFilter.AddToggle(EClassType.Support, _toggleSupport);
            ActorClassListFilter.AddToggle(EClassType.Magic, _toggleMagic);

            TitleTxt.text = Localize.Text("character_list_filter_class");
        }

        /// <summary>
        /// Returns the filter's verdict for one class type; how the "all" toggle affects that
        /// verdict is decided inside ListFilterVC.
        /// </summary>
        public bool Filter(EClassType classType)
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
