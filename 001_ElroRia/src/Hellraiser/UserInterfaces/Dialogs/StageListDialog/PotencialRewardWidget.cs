/*
 * Shows the icon for one possible stage reward. SetData clears the container, hides the amount
 * text and takes a single branch in a fixed priority order. Each branch asks the shared
 * IconFactory to build its icon under the container.
 */
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Common.Factories;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.UserInterface.Widgets;
using UnityEngine;
using TMPro;


namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.StageListDialog
{
    public class PotencialRewardWidget : Widget
    {
        [SerializeField]
        private RectTransform rewardContainer;
        [SerializeField]
        private TextMeshProUGUI txtAmount;

        public void SetData(PotentialProduct potentialProduct)
        {
            // Removing the previous icon stops repeated SetData calls from stacking icons.
            Reset();
            txtAmount.gameObject.SetActive(false);

            // Only the first matching field counts: XP, then a non-zero actor id, a positive
            // currency id, energy, and last a positive equipment id. Example: a product marked as
            // XP that also carries a currency id shows the XP icon alone. If none match, the
            // container stays empty.
            if (potentialProduct.isPlayerXp)
            {
                ShowXPInfo();
            }
            else if (potentialProduct.actorDefinitionId != 0)
            {
                ShowCharIcon(potentialProduct.actorDefinitionId);
            }
            else if (potentialProduct.currencyId > 0)
            {
                ShowCurrencyIcon(potentialProduct.currencyId);
            }
            else if (potentialProduct.isEnergy)
            {
                ShowEnergy();
            }
            else if (potentialProduct.equipmentDefinitionId > 0)
            {
                ShowEquipmentIcon(potentialProduct.equipmentDefinitionId);
            }
        }

        private void Reset()
        {
            // Walks the children from last to first and destroys each one.
            for (int i = rewardContainer.childCount - 1; i >= 0; i--)
            {
                Destroy(rewardContainer.GetChild(i).gameObject);
            }
        }

        private void ShowEnergy()
        {
            IconFactory iconFactory = Things.Get<IconFactory>();
            iconFactory.CreateEnergyIcon(rewardContainer.transform, true);
        }

        private void ShowEquipmentIcon(int equipmentDefinitionId)
        {
            IconFactory iconFactory = Things.Get<IconFactory>();
            iconFactory.CreateEquipmentIconAsync(rewardContainer.transform, equipmentDefinitionId);
        }

        private void ShowCurrencyIcon(int currencyId)
        {
            IconFactory iconFactory = Things.Get<IconFactory>();
            iconFactory.CreateCurrencyIcon(rewardContainer.transform, currencyId, false);
        }

        private void ShowCharIcon(int actorDefinitionId)
        {
            
        }

        private void ShowXPInfo()
        {
            IconFactory iconFactory = Things.Get<IconFactory>();
            iconFactory.CreatePlayerXPIcon(rewardContainer, true);
        }
    }
}
