/*
 * Represents the current PvP season as a special offer entry. The base receives the event id and
 * remaining time, while the countdown shown before the end comes from the event's JSON parameters.
 * Clicking the entry opens the PvP ranking dialog on the player's own ranking tab.
 */
using UnityEngine;

using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterfaces.VOs;
using PvpSeasonEvent = ElroRia.Hellraiser.Net.Generated.Pvp.PvpSeasonEvent;
using ElroRia.Hellraiser.SpecialOffers;
using ElroRia.Hellraiser.UserInterfaces.Dialogs;
using PvpRankingDialog = ElroRia.Hellraiser.UserInterfaces.Dialogs.PvpRankingDialog;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;

namespace ElroRia.Hellraiser.Account.Models
{
	public class PvPSeason : ASpecialOffer
	{
        [System.Serializable]
        public class PvPEventSeasonParams
        {
            /// <summary>
            /// JsonUtility fills this from the key with the same name; if the key is absent it
            /// stays 0.
            /// </summary>
            public int countdownSeconds;
        }

        private PvPEventSeasonParams eventParams;

        public PvPSeason(PvpSeasonEvent.Response seasonData)
            : base(seasonData.eventId, seasonData.remainingTime)
        {
            // Parses the parameters in the constructor so that eventParams is set before any
            // property reads it.
            UpdateEventData(seasonData);
        }

        public override int DisplayTimeBeforeEndInSeconds 
        {
            get
            {
                return eventParams.countdownSeconds;
            }
        }

        public override UIAssetDescriptionVO GetIconAssetDescriptionVo 
        {
            get
            {
                return AssetsNames.PVP_SEASON_ICON;
            }
        }

        /// <summary>
        /// Reports the season as already shown in every case.
        /// </summary>
        public override bool ShownAtLeastOnce
        {
            get
            {
                return true;
            }
        }

        public override void OnClick(UIManager uiManager)
        {
            uiManager.Show(UiElementNames.PVP_RANKING_DIALOG, new PvpRankingDialog.PvpRankingDialogVO(PvpRankingDialog.EPvpRankingTab.MyRanking));
        }

        /// <summary>
        /// Replaces the whole parameter object, so only the countdown comes from the new data; the
        /// remaining time held by the base is not updated here.
        /// </summary>
        public void UpdateEventData(PvpSeasonEvent.Response seasonData)
        {
            eventParams = JsonUtility.FromJson<PvPEventSeasonParams>(seasonData.eventParams);
        }

		public override string ToString()
		{
		    return "(PvPCurrentSeason) ";
		}
	}
}
