/*
 * Renders one loot-gacha reward as an icon and an amount label. Init resolves the icon factory and
 * the two balancing models, then Show branches on the loot type. Equipment uses the first
 * element's definition id and always shows an amount of 1. Currency, adventure-mode energy and
 * player XP show a localized value range built by GetAmountString. Unhandled types log an error
 * and leave the icon disabled.
 */
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.BalancingData.Models.Generated;
using ElroRia.Hellraiser.Common.Factories;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.SimpleLogger;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Core;
using Core.Localization;

namespace ElroRia.Hellraiser.UserInterfaces.Common.Components
{
    public class LootGachaViewComponent : MonoBehaviour
    {
        [SerializeField]
        [Header("Elements")]
        private Image icon;

        [SerializeField]
        private TextMeshProUGUI amountField;

        private IconFactory iconFactory;

        private EquipmentBalancingModel equipmentBalancingModel;

        private LootGatchaBalancingModel lootBalancingModel;

        /// <summary>
        /// Resolves the services on every call, so it can be called again to redraw with another
        /// container.
        /// </summary>
        public void Init(BalancingLootGachaContainer container)
        {
            InitThings();
            Show(container);
        }

        private void InitThings()
        {
            iconFactory = Things.Get<IconFactory>();
            equipmentBalancingModel = Things.Get<EquipmentBalancingModel>();
            lootBalancingModel = Things.Get<LootGatchaBalancingModel>();
        }

        private void Show(BalancingLootGachaContainer container)
        {
            // Disabled first, so a type that falls through to the default case shows no stale
            // icon.
            icon.enabled = false;
            switch (container.lootType)
            {
                case LootType.equipment:
                    // Only the first element is read; the container must hold at least one.
                    int defId = container.LootGachaContainerElement[0].value;
                    EquipmentItemBalancingModel item = equipmentBalancingModel.GetBalancingEquipmentByDefinitionId(defId);
                    SetIcon(iconFactory.GetEquipmentIconSprite(item.collectorsId));
                    amountField.text = "1";
                    break;
                case LootType.currency:
                    {
                        string amountString2 = GetAmountString(container);
                        SetIcon(iconFactory.GetCurrencySprite(container.currencyId));
                        // A rich-text span at size 100 is placed before the amount.
                        amountField.text = $"<size={100}>ñ¶ñ¶</size>{amountString2}";
                        break;
                    }
                case LootType.adventureModeEnergy:
                    {
                        string amountString = GetAmountString(container);
                        SetIcon(iconFactory.GetAdventurModeEnergySprite());
                        amountField.text = $"<size={100}>ñ¶ñ¶</size>{amountString}";
                        break;
                    }
                case LootType.playerXp:
                    SetIcon(iconFactory.GetXPSprite());
                    amountField.text = $"<size={100}>ñ¶ñ¶</size>{GetAmountString(container)}";
                    break;
                default:
                    // The amount text is left as it was before this call.
                    LoggerUtil.LogError(LoggerTags.Unity, "No handler for to represent loot gacha with type: " + container.lootType);
                    break;
            }
        }

        private void SetIcon(Sprite pIcon)
        {
            // Unity's bool conversion is false for an unassigned or destroyed Image, and then
            // nothing is set.
            if ((bool)icon)
            {
                icon.enabled = true;
                icon.sprite = pIcon;
            }
        }

        /// <summary>
        /// Currency containers take the range from the currency elements and all other types from
        /// the container elements. Key is shown alone unless Value is greater, e.g. 100 and 250
        /// give "100 - 250", while 50 and 50 give "50".
        /// </summary>
        private string GetAmountString(BalancingLootGachaContainer container)
        {
            var range = (container.lootType == LootType.currency) ?
                lootBalancingModel.FindValuesRange(container.LootGachaCurrencyElement) :
                lootBalancingModel.FindValuesRange(container.LootGachaContainerElement);

            string result = Localize.Number(range.Key);

            if (range.Value > range.Key)
                result += " - " + Localize.Number(range.Value);

            return result;
        }

        /// <summary>
        /// Returns the displayed text, including any rich-text markup.
        /// </summary>
        public string GetAmountString()
        {
            return amountField.text;
        }
    }
}
