/*
 * Renders an alliance crest from an AllianceCrestVO: the icon sprite is looked up by its ID
 * through the shared IconFactory and tinted with the icon color, and the background image takes
 * only the background color.
 */
using UnityEngine;
using UnityEngine.UI;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Common.Factories;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.AllianceInfoDialog;
using ElroRia.UserInterface.Widgets;

namespace ElroRia.Hellraiser.UserInterfaces.Widgets.Alliance
{
    public class AllianceCrestWidget : Widget
    {
        [SerializeField]
        private Image iconImage = null;

        [SerializeField]
        private Image backgroundImage = null;

        public void Initialize(AllianceCrestVO allianceCrest)
        {
            iconImage.sprite = Things.Get<IconFactory>().GetAllianceIconSprite(allianceCrest.IconID);
            iconImage.color = allianceCrest.IconColor;
            backgroundImage.color = allianceCrest.BackgroundColor;
        }
    }
}
