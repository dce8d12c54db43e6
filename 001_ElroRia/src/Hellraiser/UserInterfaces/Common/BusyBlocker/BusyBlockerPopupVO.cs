using ElroRia.RockyCore.UserInterfaces.VOs;

namespace ElroRia.Hellraiser.UserInterfaces.Common.BusyBlocker
{
    /// <summary>
    /// Properties of the busy blocker shown while the client waits: the text it shows, empty for none.
    /// </summary>
    public class BusyBlockerPopupVO : IViewPropertiesVO
    {
        public string Message { get; private set; }

        public BusyBlockerPopupVO(string pMessage)
        {
            Message = pMessage;
        }
    }
}
