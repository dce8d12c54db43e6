/*
 * Carries the inputs for the merge confirmation popup: the price, the actor to keep, the single
 * actor to sacrifice, the tracking ID, the two texts and a float chance, plus the callback that
 * finishes the merge.
 */
using System;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.RockyCore.UserInterfaces.VOs;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CombinationDialog
{
    public class CharacterMergeConfirmationPopupVO : IViewPropertiesVO
    {
        public CharacterMergeConfirmationPopupVO(Currency price, ActorDataModel pActorToUpgarde, ActorDataModel pActorToSacrifice, Action<Currency> onCombination, int shopClickSourceTrackingID, string message,string titleMessage, float chance)
        {
            Price = price;
            OnCombination = onCombination;
            ActorToUpgarde = pActorToUpgarde;
            ActorToSacrifice = pActorToSacrifice;
            ShopClickSourceTrackingID = shopClickSourceTrackingID;
            Message = message;
            TitleMessage = titleMessage;
            Chance = chance;
        }

        /// <summary>
        /// Invoked by the popup's OnConfirmClick with the Currency from the cost check flow; the
        /// popup skips it when it is null.
        /// </summary>
        public Action<Currency> OnCombination { get; private set; }
        public Currency Price { get; private set; }
        public ActorDataModel ActorToUpgarde { get; private set; }
        public ActorDataModel ActorToSacrifice { get; private set; }
        public int ShopClickSourceTrackingID { get; private set; }
        public string Message { get; private set; }
        public string TitleMessage { get; private set; }
        public float Chance { get; private set; }
    }
}
