/*
 * Pairs the image for an empty slot with the image for an equipped item.
 */
using Core.Localization;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Balancing.Enums;
using ElroRia.Hellraiser.Balancing.VOs;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.UserInterface.Widgets;
using UnityEngine;
using UnityEngine.Events;
using ElroRia.RockyCore;
using ElroRia.Hellraiser.Account.Models;

using ElroRia.Hellraiser.Common.DataProviders;

namespace ElroRia.Hellraiser.UserInterfaces.Widgets.CharacterRelatedWidgets
{
    /// <summary>
    /// Marked serializable so Unity can store both image references when the class is used as a
    /// field.
    /// </summary>
    [System.Serializable]
    public class EquipmentIconsToShow
    {
        /// <summary>
        /// Image for a slot with no equipment.
        /// </summary>
        public UnityEngine.UI.Image Empty;
        /// <summary>
        /// Image for equipped equipment.
        /// </summary>
        public UnityEngine.UI.Image Equipment;
    }
}
