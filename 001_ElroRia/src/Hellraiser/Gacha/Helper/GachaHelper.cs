/*
 * Turns a loot gacha id into a GachaDisplayVO holding the text and sprite that show its reward.
 * ParseGacha asks LootGatchaBalancingModel which kind of reward the id holds and tests the kinds
 * in a fixed order: ticket, actor, adventure mode energy, equipment, then the currencies with ids
 * 1, 2 and 21. The first kind that matches builds and returns the display object. If none matches,
 * the result is null. Star and amount ranges come back as key/value pairs, and a pair with equal
 * ends is shown as a single value rather than a range.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Common.Factories;
using UnityEngine;

using LocalizeCore = Core.Localization.Localize;

namespace ElroRia.Hellraiser.Gacha.Helper {
    /// <summary>
    /// Display data only. Amount is set just for tickets and actorDataModel just for actors; other
    /// branches leave them at their defaults.
    /// </summary>
    public class GachaDisplayVO {
        public string Text;
        public Sprite Sprite;
        public int Amount;
        public ActorDataModel actorDataModel;
    }


    public class GachaHelper {
        public GachaHelper() {
        }

        public static GachaDisplayVO ParseGacha(LootGatchaBalancingModel LootGatchaModel, ActorsBalancingModel ActorsBalancingModel, EquipmentBalancingModel EquipmentBalancingModel, int gachaID) {
            // Fetched once and shared by every branch.
            IconFactory iconFactory = Things.Get<IconFactory>();

            //Ticket
            if (LootGatchaModel.ContainsGachaTicket(gachaID)) {
                // A pair of (3, 5) is shown with the range text, while (4, 4) uses the single star
                // text.
                KeyValuePair<int, int> starPair = LootGatchaModel.FindGachaTicketActorStarRangeByLootGachaID(gachaID, false);
                int amountOfTickets = LootGatchaModel.FindGachaTicketAmountByLootGachaID(gachaID);

                GachaDisplayVO gachaDisplayVO = new GachaDisplayVO();
                if (starPair.Key == starPair.Value) {
                    gachaDisplayVO.Text = LootGatchaBalancingModel.LocalizeWithStars(starPair.Key);
                } else {
                    gachaDisplayVO.Text = LootGatchaBalancingModel.LocalizeRangeWithStars(starPair);
                }
                gachaDisplayVO.Amount = amountOfTickets;
                gachaDisplayVO.Sprite = iconFactory.GetGachaSprite(gachaID);

                return gachaDisplayVO;
                // Actor
            } else if (LootGatchaModel.ContainsActor(gachaID)) {
                List<int> actorIDs = LootGatchaModel.GetActorIDs(gachaID);
                if (actorIDs.Count > 0) {
                    // Reuses the ticket star-range lookup. The sprite is always the book sprite,
                    // and the model is the blueprint of the first listed actor.
                    KeyValuePair<int, int> starPair = LootGatchaModel.FindGachaTicketActorStarRangeByLootGachaID(gachaID, false);
                    
                    GachaDisplayVO gachaDisplayVO = new GachaDisplayVO();
                    if (starPair.Key == starPair.Value) {
                        gachaDisplayVO.Text = LootGatchaBalancingModel.LocalizeWithStars(starPair.Key);
                    } else {
                        gachaDisplayVO.Text = LootGatchaBalancingModel.LocalizeRangeWithStars(starPair);
                    }
                    gachaDisplayVO.Sprite = iconFactory.GetBookSprite();
                    gachaDisplayVO.actorDataModel = ActorsBalancingModel.GetBlueprint(actorIDs[0]);
                    
                    return gachaDisplayVO;
                }
            }
            // Adventure Mode Energy
            if (LootGatchaModel.ContainsEnergy(gachaID)) {
                KeyValuePair<int, int> amountPair = LootGatchaModel.FindAdventureModeEnergyRangeByLootGachaID(gachaID);
                GachaDisplayVO gachaDisplayVO = new GachaDisplayVO();
                // Energy is always shown with the range text, even when both ends are equal.
                gachaDisplayVO.Text = LootGatchaBalancingModel.LocalizeRangeWithoutStars(amountPair);
                gachaDisplayVO.Sprite = iconFactory.GetAdventurModeEnergySprite();
                return gachaDisplayVO;
                // Equipment
            } else if (LootGatchaModel.ContainsEquipment(gachaID)) {
                GachaDisplayVO gachaDisplayVO = new GachaDisplayVO();
                // A value of -1 means there is no single equipment definition, so text and icon
                // come from the star range. Otherwise the concrete equipment's stars and collector
                // icon are shown.
                int equipmentDefinitionId = LootGatchaModel.FindEquipmentId(gachaID);
                if (equipmentDefinitionId == -1) {
                    KeyValuePair<int, int> starPair = LootGatchaModel.FindEquipmentRangeByLootGachaID(gachaID);
                    if (starPair.Key == starPair.Value) {
                        gachaDisplayVO.Text = LootGatchaBalancingModel.LocalizeWithStars(starPair.Key);
                    } else {
                        gachaDisplayVO.Text = LootGatchaBalancingModel.LocalizeRangeWithStars(starPair);
                    }
                    gachaDisplayVO.Sprite = iconFactory.GetRandomEquipmentIcon(starPair);

                } else {
                    EquipmentItemBalancingModel equipment = EquipmentBalancingModel.GetBalancingEquipmentByDefinitionId(equipmentDefinitionId);
                    gachaDisplayVO.Text = LootGatchaBalancingModel.LocalizeWithStars(equipment.stars);
                    gachaDisplayVO.Sprite = iconFactory.GetEquipmentIconSprite(equipment.collectorsId);
                }
                return gachaDisplayVO;
                // Coins
            } else if (LootGatchaModel.ContainsNormalCurrency(gachaID, 1)) {
                KeyValuePair<int, int> amountPair = LootGatchaModel.FindCurrencyRangeByLootGachaID(gachaID, 1);
                GachaDisplayVO gachaDisplayVO = new GachaDisplayVO();
                // Equal bounds show a single number through LocalizeCore.Number. The same pattern
                // repeats for currencies 2 and 21 below.
                if (amountPair.Key == amountPair.Value) {
                    gachaDisplayVO.Text = LocalizeCore.Number(amountPair.Key, 0);
                } else {
                    gachaDisplayVO.Text = LootGatchaBalancingModel.LocalizeRangeWithoutStars(amountPair);
                }
                gachaDisplayVO.Sprite = iconFactory.GetCurrencySprite(1);

                return gachaDisplayVO;
                // Bones
            } else if (LootGatchaModel.ContainsNormalCurrency(gachaID, 2)) {
                KeyValuePair<int, int> amountPair = LootGatchaModel.FindCurrencyRangeByLootGachaID(gachaID, 2);
                GachaDisplayVO gachaDisplayVO = new GachaDisplayVO();
                if (amountPair.Key == amountPair.Value) {
                    gachaDisplayVO.Text = LocalizeCore.Number(amountPair.Key, 0);
                } else {
                    gachaDisplayVO.Text = LootGatchaBalancingModel.LocalizeRangeWithoutStars(amountPair);
                }
                gachaDisplayVO.Sprite = iconFactory.GetCurrencySprite(2);

                return gachaDisplayVO;
                // Souls
            } else if (LootGatchaModel.ContainsNormalCurrency(gachaID, 21)) {
                KeyValuePair<int, int> amountPair = LootGatchaModel.FindCurrencyRangeByLootGachaID(gachaID, 21);
                GachaDisplayVO gachaDisplayVO = new GachaDisplayVO();
                if (amountPair.Key == amountPair.Value) {
                    gachaDisplayVO.Text = LocalizeCore.Number(amountPair.Key, 0);
                } else {
                    gachaDisplayVO.Text = LootGatchaBalancingModel.LocalizeRangeWithoutStars(amountPair);
                }
                gachaDisplayVO.Sprite = iconFactory.GetCurrencySprite(21);

                return gachaDisplayVO;
            }
            // Reached for ids that match no known reward kind, so callers must handle null.
            return null;
        }
    }
}
