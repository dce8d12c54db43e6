/*
 * Carries the inputs for the upgrade confirmation popup: the price, the actor to upgrade, the list
 * of actors to sacrifice, the tracking ID, the texts, an optional int chance defaulting to 0 and
 * an OnFinish action.
 */
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.RockyCore.UserInterfaces.VOs;
using System;
using System.Collections.Generic;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CombinationDialog
{
    public class CharacterUpgradeConfirmationPopupVO : IViewPropertiesVO
    {
        public CharacterUpgradeConfirmationPopupVO(Currency pPrice, ActorDataModel pActorToUpgarde, List<ActorDataModel> pActorsToSacrifice, Action pOnFinish, int pShopClickSourceTrackingID, string pMessage, string pTitleMessage, int pChance = 0)
        {
            Price = pPrice;
            OnFinish = pOnFinish;
            ActorToUpgarde = pActorToUpgarde;
            ActorsToSacrifice = pActorsToSacrifice;
            ShopClickSourceTrackingID = pShopClickSourceTrackingID;
            Message = pMessage;
            TitleMessage = pTitleMessage;
            Chance = pChance;
        }

        public Action OnFinish { get; private set; }
        public Currency Price { get; private set; }
        public ActorDataModel ActorToUpgarde { get; private set; }
        /// <summary>
        /// The popup reads this list for the icons, the count text, the XP preview and the server
        /// IDs it sends, so its order is the order used in all of these.
        /// </summary>
        public List<ActorDataModel> ActorsToSacrifice { get; private set; }
        public int ShopClickSourceTrackingID { get; private set; }
        public string Message { get; private set; }
        public string TitleMessage { get; private set; }
        public int Chance { get; private set; }
    }
}
