/*
 * A slider whose fill sprite follows the PvP season state of a ranking model. It uses one sprite
 * for pre-season and another for every other state, and updates it whenever the model raises
 * OnSeasonStateChanged.
 */
namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.PvpRankingDialog
{
    using Assets.Sources.ElroRia.Hellraiser.PvpRanking.Enums;
    using ElroRia.Hellraiser.PvpRanking.Models;
    using Assets.Sources.ElroRia.Hellraiser.UserInterfaces.Common.Components;
    using UnityEngine;

    public class PvPSeasonTimeSlider : CustomizableSlider
    {
        [SerializeField]
        private Sprite preSeasonBackground;
        [SerializeField]
        private Sprite seasonBackground;

        private PvpRankingModel rankingModel;

        public void Initialize(PvpRankingModel rankingModel)
        {
            // Unsubscribes from any model set by an earlier call, so a re-initialised slider does
            // not follow two models.
            CleanCallbacks();
            this.rankingModel = rankingModel;
            // Removing the handler before adding it means calling Initialize twice with the same
            // model still leaves only one subscription.
            this.rankingModel.OnSeasonStateChanged -= UpdateBackground;
            this.rankingModel.OnSeasonStateChanged += UpdateBackground;
            // Applies the current state at once instead of waiting for the next change event.
            UpdateBackground();
        }

        private void OnDestroy()
        {
            // Unsubscribing here stops the model from calling UpdateBackground on a destroyed
            // slider.
            CleanCallbacks();
        }

        private void UpdateBackground()
        {
            Sprite texture = this.rankingModel.SeasonState == EPvPSeasonStates.PreSeason ? this.preSeasonBackground : this.seasonBackground;
            this.FillTexture = texture;
        }

        private void CleanCallbacks()
        {
            // The null check covers a slider destroyed before Initialize ever set a model.
            if(this.rankingModel != null)
            {
                this.rankingModel.OnSeasonStateChanged -= UpdateBackground;
            }
        }
    }
}
