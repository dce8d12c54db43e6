namespace ElroRia.Hellraiser.UserInterfaces.Common.BusyBlocker
{
    using ElroRia.RockyCore.UserInterfaces.VOs;

    /// <summary>
    /// Settings of the busy blocker: the text shown while it blocks input; empty shows none.
    /// </summary>
    public class BusyBlockerPopupVO : IViewPropertiesVO
    {
        public BusyBlockerPopupVO(string message)
        {
            this.Message = message;
        }

        public string Message { get; private set; }
    }
}
