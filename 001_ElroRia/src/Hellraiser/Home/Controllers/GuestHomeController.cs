/*
 * Shows another player's hero lineup on the home screen: each GuestHeroesVO delivered by
 * GuestHeroesReceivedSignal goes through the base class's download-and-display path, and a failed
 * bundle download retries that lineup a single time.
 */
using System;
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.Hellraiser.Combat.VOs;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.Helpers.Config;
using ElroRia.Hellraiser.Helpers.Extensions;
using ElroRia.Hellraiser.Helpers.Factories;
using ElroRia.SimpleLogger;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.RockyCore.UserInterface.Components;
using UnityEngine;
using ElroRia.Hellraiser.Actors.Common.Controllers;

namespace ElroRia.Hellraiser.Home.Controllers
{
    public class GuestHomeController : BaseHomeController
    {
        [Inject]
        public UIManager UiManager { get; set; }

        /// <summary>
        /// Last received lineup, kept for the retry in OnBundleFailed and cleared once used.
        /// </summary>
        GuestHeroesVO _guestHeroesVO;

        public GuestHomeController() : base()
        {

        }

        public override void Initialize()
        {
            base.Initialize();

            GeneralCallbacks.GuestHeroesReceivedSignal.AddListener(OnHeroReceived);
        }
     
        protected override void OnDestroy()
        {
            GeneralCallbacks.GuestHeroesReceivedSignal.RemoveListener(OnHeroReceived);
            // Drops the stored lineup so nothing refers to it after destruction.
            _guestHeroesVO = null;

            base.OnDestroy();
        }

        private void OnHeroReceived(GuestHeroesVO pGuestVO)
        {
            _guestHeroesVO = pGuestVO;

            ShowHeroesLineup(pGuestVO.Heroes);
        }

        /// <summary>
        /// Logs the exception and reloads the same guest lineup once, which starts a new download.
        /// </summary>
        protected override void OnBundleFailed(Exception ex)
        {
            LoggerUtil.LogError(LoggerTags.Initilization, "Failed to load asset bundles at Guest Home Controller! Exception is\n" + ex);
            var guestHeroesVO = _guestHeroesVO;
            // Clearing the field before retrying is what limits the retry to one: if the retry
            // also fails, the field is still null and only the log runs, unless a new lineup has
            // arrived in the meantime.
            _guestHeroesVO = null;
            if (guestHeroesVO != null)
            {
                ShowHeroesLineup(guestHeroesVO.Heroes);
            }
        }
    }
}
