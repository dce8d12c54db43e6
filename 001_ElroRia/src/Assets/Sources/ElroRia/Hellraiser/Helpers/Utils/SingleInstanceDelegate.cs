using strange.extensions.signal.impl;
using System;

namespace Assets.Sources.ElroRia.Hellraiser.Helpers.Utils
{
    /// <summary>
    /// Helper allows to manage subscriptions to a signal(delegateCaller) so that existing subscription can be removed if necessary and then be recreated
    /// 
    /// Person listening via a different way e.g. interface/AddListener/AddOnse will not be afected
    /// </summary>
    /// <typeparam name="TParamType"></typeparam>
    public class SingleInstanceDelegate<TParamType>
    {
        private Signal<TParamType> delegateCaller;
        private Action<TParamType> activeDelegate;

        public SingleInstanceDelegate(Signal<TParamType> caller)
        {
            delegateCaller = caller;
        }

        public bool IsConnected
        {
            get
            {
                return activeDelegate != null;
            }
        }

        /// <summary>
        /// Removes this helper's previous delegate first, so it never keeps more than one delegate
        /// on the signal.
        /// </summary>
        public void SetDelegate(Action<TParamType> del)
        {
            ClearDelegate();
            activeDelegate = del;
            delegateCaller.AddListener(del);
        }

        /// <summary>
        /// The delegate runs right after subscribing, so it sees the current state without waiting
        /// for the next dispatch.
        /// </summary>
        public void SetDelegateAndCallImmediately(Action<TParamType> del, TParamType instantCallParam = default(TParamType))
        {
            SetDelegate(del);
            del(instantCallParam);
        }

        /// <summary>
        /// Removes only the delegate this helper added, and other listeners stay. Does nothing when
        /// nothing is connected.
        /// </summary>
        public void ClearDelegate()
        {
            if (IsConnected)
            {
                delegateCaller.RemoveListener(activeDelegate);
                activeDelegate = null;
            }
        }
    }
}
