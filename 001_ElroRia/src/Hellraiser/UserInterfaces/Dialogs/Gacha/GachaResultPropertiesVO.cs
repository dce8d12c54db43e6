using System;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Rating;
using ElroRia.RockyCore.UserInterfaces.VOs;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.Gacha
{
    /// <summary>
    /// Input for the gacha result dialog. When not given, the constructor uses a stack of 1, an
    /// item ID of -1 and no tyranny.
    /// </summary>
    public class GachaResultPropertiesVO : IViewPropertiesVO
    {
        /// <summary>
        /// isOnStage and openingView are always required. The callback is optional and may stay
        /// null.
        /// </summary>
        public GachaResultPropertiesVO(ActorDataModel actorDataModel, bool isOnStage, ESummonDialog openingView, Action onCloseCallback = null, int howManyInStack = 1, int gachaItemID = -1, int tyrannyAmount = 0)
        {
            this.actorDataModel = actorDataModel;
            this.IsOnStage      = isOnStage;
            this.OnCloseCallback = onCloseCallback;
            this.HowManyInStack = howManyInStack;
            this.GachaItemID = gachaItemID;
            this.TyrannyAmount  = tyrannyAmount;
            this.OpeningView    = openingView;
        }

        /// <summary>
        /// Note that this is non-const because we may dynamically update the actor properties such as rank in between the first (basic) pulling and (ex-rank) pulling.
        /// </summary>
        public ActorDataModel actorDataModel { get; private set; }

        /// <summary>
        /// Provides a way of triggering additional logic when gacha result dialog closes. Can be used to trigger game resume or hero arrival to the arena etc.
        /// </summary>
        public Action OnCloseCallback { get; private set; }

        /// <summary>
        /// Determines whether or not we need to spawn actor model in this dialog or game has already spawned it on the screen.
        /// </summary>
        public bool IsOnStage { get; private set; }

        /// <summary>
        /// Determines the amount of gacha stack player is using in this pull.
        /// </summary>
        public int HowManyInStack { get; private set; }

        /// <summary>
        /// Gacha Pull Result doesn't contain Gacha ID, need to pass this from detail dialog to Gacha Pull Result Dialog.
        /// </summary>
        public int GachaItemID { get; private set; }

        /// <summary>
        /// Tyranny gained from duplicate units, if any
        /// </summary>
        public int TyrannyAmount { get; private set; }
        
        /// <summary>
        /// Which summon view opened this dialog. It is always set by the constructor.
        /// </summary>
        public ESummonDialog OpeningView { get; private set; }
    }
}
