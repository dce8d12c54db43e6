using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.RockyCore.UserInterfaces.VOs;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Common.Components
{
    /// <summary>
    /// Popup telling of an error; GetContentPanel gives the panel that holds its message.
    /// </summary>
    public abstract class BaseErrorPopup<TProperties> : AViewController<TProperties> where TProperties : IViewPropertiesVO
    {
        public abstract Transform GetContentPanel();
    }
}
