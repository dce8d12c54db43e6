using System;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterfaces.VOs;

namespace ElroRia.Hellraiser.SpecialOffers
{
    /// <summary>
    /// A running time-limited offer, keyed by the server's OfferId. The SpecialOffersModel advances
    /// it every second with Tick; listeners follow the countdown through OnTick and learn of its
    /// end through OnEnd.
    /// </summary>
    public abstract class ASpecialOffer
    {
        public event Action<ASpecialOffer, int> OnTick;
        public event Action<ASpecialOffer> OnEnd;
        public event Action<ASpecialOffer> OnDataUpdate;

        protected float remainingTime;

        protected ASpecialOffer(int offerId, float remainingTime)
        {
            OfferId = offerId;
            this.remainingTime = remainingTime;
            ShouldDisplay = true;
        }

        public int OfferId { get; private set; }

        public virtual float RemainingTime => remainingTime;

        /// <summary>
        /// An offer is shown once its remaining time drops below this; by default at once.
        /// </summary>
        public virtual int DisplayTimeBeforeEndInSeconds => int.MaxValue;

        public bool IsDisplayed { get; set; }

        public virtual bool ShownAtLeastOnce { get; set; }

        public virtual bool ShouldDisplay { get; protected set; }

        public abstract UIAssetDescriptionVO GetIconAssetDescriptionVo { get; }

        public abstract void OnClick(UIManager uiManager);

        /// <summary>
        /// Counts the time down and reports the shown remaining time. Returns false, after
        /// finishing the offer, once the time has run out.
        /// </summary>
        public virtual bool Tick(float deltaSeconds)
        {
            remainingTime -= deltaSeconds;
            if (remainingTime <= 0)
            {
                Finish();
                return false;
            }

            OnTick?.Invoke(this, (int)RemainingTime);
            return true;
        }

        public virtual bool isExhausted()
        {
            return false;
        }

        public virtual void Finish()
        {
            remainingTime = 0;
            OnEnd?.Invoke(this);
        }

        protected void DispatchOnDataUpdate()
        {
            OnDataUpdate?.Invoke(this);
        }
    }
}
