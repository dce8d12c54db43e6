/*
 * Fills the first four attribute rows of a hero in a fixed order: health, attack, defense and
 * initiative. Each row shows the total stat value and, in brackets, the part that comes from
 * relics.
 */
using Core.Localization;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.UserInterface.Widgets;
using System.Collections.Generic;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Widgets.CharacterRelatedWidgets
{
    /// <summary>
    /// Attribute Widget
    /// Widget for displaying the "in-battle" values of a hero (e.g. after Buffs have been applied).
    /// </summary>
    public class CharacterAttributesWidget : Widget
    {
        public void Init(ActorDataModel ActorDataModel, bool pShowBonus)
        {
            // The rows are used by index 0 to 3, so at least four entry widgets must be present,
            // in this order.
            List<CharacterAttributeEntryWidget> _attributeEntryWidgets = GetAllWidgetInstances<CharacterAttributeEntryWidget>();

            //HP
            {
                string title = Localize.Text("characterManagement_dialog_stats_hp");
                string value = Localize.Number(ActorDataModel.GetTotalStatValue(EActorStatType.Health), 0);
                // Wraps the relic value as a bonus, e.g. a relic health value of 25 gives "(+25)".
                string initbonus = "(+" + Localize.Number(ActorDataModel.GetRelicStatValue(EActorStatType.Health), 0) + ")";
                _attributeEntryWidgets[0].Init(title, value, initbonus, pShowBonus);
            }

            //ATK
            {
                // A Physical attack type gets the physical label; any other attack type gets the
                // magic label.
                string title = ActorDataModel.AttackType == Balancing.Enums.EAttackType.Physical ? Localize.Text("characterManagement_dialog_stats_physical_attack") : Localize.Text("characterManagement_dialog_stats_magic_attack");
                string value = Localize.Number(ActorDataModel.GetTotalStatValue(EActorStatType.Attack), 0);
                string initbonus = "(+" + Localize.Number(ActorDataModel.GetRelicStatValue(EActorStatType.Attack), 0) + ")";
                _attributeEntryWidgets[1].Init(title, value, initbonus, pShowBonus);
            }

            //DEF
            {
                string title = Localize.Text("characterManagement_dialog_stats_defense");
                string value = Localize.Number(ActorDataModel.GetTotalStatValue(EActorStatType.Defense), 0);
                string initbonus = "(+" + Localize.Number(ActorDataModel.GetRelicStatValue(EActorStatType.Defense), 0) + ")";
                _attributeEntryWidgets[2].Init(title, value, initbonus, pShowBonus);
            }

            //INIT
            {
                string title = Localize.Text("characterManagement_dialog_stats_initiative");
                string value = Localize.Number(ActorDataModel.GetTotalStatValue(EActorStatType.Initiative), 0);
                string initbonus = "(+" + Localize.Number(ActorDataModel.GetRelicStatValue(EActorStatType.Initiative), 0) + ")";
                _attributeEntryWidgets[3].Init(title, value, initbonus, pShowBonus);
            }
        }
    }
}
