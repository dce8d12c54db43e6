/*
 * A generic view controller that keeps its properties typed. SetProperties casts the incoming
 * IViewPropertiesVO to TProperties and stores it for subclasses to read.
 */
using DG.Tweening;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Sound;
using ElroRia.Hellraiser.Tracking;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.HelpDialog;
using ElroRia.RockyCore.UserInterface.Editor;
using ElroRia.RockyCore.UserInterface.Helpers;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.RockyCore.UserInterface.Components;

namespace ElroRia.RockyCore.UserInterfaces.Views
{
    public abstract class AViewController<TProperties> : AViewController where TProperties : IViewPropertiesVO
    {
        #region Properties
        protected TProperties Properties { get; set; }
        #endregion

        #region Override Methods and Properties
        public override void SetProperties(IViewPropertiesVO pPropertiesVO)
        {
            // A null argument leaves any earlier Properties unchanged; a VO of another type throws
            // InvalidCastException at the cast.
            if (pPropertiesVO == null)
            {
                return;
            }
            Properties = (TProperties)pPropertiesVO;
        }
        #endregion
    }
}
