using System.Text;
using Core.Localization;
using ElroRia.Hellraiser.SkillSystem;
using SourcesCore.BaseUISystem.Source.ElroRia.RockyCore.UserInterface.Popovers;
using TMPro;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.SkillInformationDialog
{
    /// <summary>
    /// Popover with a skill's name and its localized description, target and cooldown texts, shown
    /// at the held skill icon.
    /// </summary>
    public class SkillTooltipPopover : Popover
    {
        [SerializeField]
        private TextMeshProUGUI txtSkillName;

        [SerializeField]
        private TextMeshProUGUI txtSkillDescription;

        [SerializeField]
        private TextMeshProUGUI txtTarget;

        [SerializeField]
        private TextMeshProUGUI txtCooldown;

        /// <summary>
        /// pSkillTextId names the skill; the description lines, target and cooldown texts come from
        /// the skill description's localization entries. The popover is placed again at pPosition
        /// once its new texts have their size.
        /// </summary>
        public void ShowSkill(SkillDescription pSkillDescription, string pSkillTextId, Vector3 pPosition, int pSlotId = 0)
        {
            txtSkillName.text = Localize.Text(pSkillTextId);

            StringBuilder lDescription = new StringBuilder();
            string lTarget = string.Empty;
            string lCooldown = string.Empty;
            for (int i = 0; i < pSkillDescription.Localization.Count; i++)
            {
                SkillLocalization lLocalization = pSkillDescription.Localization[i];
                for (int j = 0; j < lLocalization.skillDescriptionIDs.Count; j++)
                {
                    if (lDescription.Length > 0)
                    {
                        lDescription.AppendLine();
                    }
                    lDescription.Append(Localize.Text(lLocalization.skillDescriptionIDs[j]));
                }

                if (!string.IsNullOrEmpty(lLocalization.targetTextID))
                {
                    lTarget = Localize.Text(lLocalization.targetTextID);
                }
                if (!string.IsNullOrEmpty(lLocalization.cooldownTextID))
                {
                    lCooldown = Localize.Text(lLocalization.cooldownTextID);
                }
            }

            txtSkillDescription.text = lDescription.ToString();
            txtTarget.text = lTarget;
            txtCooldown.text = lCooldown;

            worldPosition = pPosition;
            RepositionAfterAFrame();
        }
    }
}
