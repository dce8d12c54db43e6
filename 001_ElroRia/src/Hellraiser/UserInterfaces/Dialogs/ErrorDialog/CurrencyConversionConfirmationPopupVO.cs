/*
 * Carries the cost, an integer tracking source, and optional OK and cancel actions for a currency
 * conversion confirmation. All of them are fixed at construction. The OK action receives a
 * Currency, while the cancel action takes nothing.
 */
using System;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Balancing.VOs;
using ElroRia.RockyCore.UserInterfaces.VOs;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog
{
    public class CurrencyConversionConfirmationPopupVO : IViewPropertiesVO
    {
        private readonly CostVO cost;
        private readonly int trackingSource;

        /// <summary>
        /// Both actions default to null, so a caller may supply just the cost and the tracking
        /// source.
        /// </summary>
        public CurrencyConversionConfirmationPopupVO(CostVO cost, int trackingSource, Action<Currency> onOkAction = null, Action onCancelAction = null)
        {
            this.cost = cost;
            this.trackingSource = trackingSource;
            OnOkAction = onOkAction;
            OnCancelAction = onCancelAction;
        }

        public Action<Currency> OnOkAction { get; private set; }
        public Action OnCancelAction { get; private set; }
        public CostVO Cost => cost;
        public int TrackingSource => trackingSource;
    }
}
