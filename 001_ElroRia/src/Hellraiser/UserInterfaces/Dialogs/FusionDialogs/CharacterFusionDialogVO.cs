/*
 * Carries the target hero's id, the number of sacrifice slots (one unless given) and the close
 * callback, which goes to the base properties.
 */
namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.FusionDialogs
{
    using System;
    using CharacterManagementDialog;

    public class CharacterFusionDialogVO : BaseCharacterManagementPropertiesVO
    {
        public CharacterFusionDialogVO(int heroId, Action closeAction, int fusionSlots = 1) : base(closeAction) {
            FusionHeroId = heroId;
            FusionSlots = fusionSlots;
        }

        public int FusionHeroId { get; private set; }

        public int FusionSlots { get; private set; }
    }
}
