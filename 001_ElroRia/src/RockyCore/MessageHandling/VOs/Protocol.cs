namespace ElroRia.RockyCore.MessageHandling.VOs
{
    /// <summary>
    /// Protocol codes for the different connection methods.
    /// </summary>
    public enum Protocol
    {
        /// <summary>
        /// The names match the URL schemes: ws is plain WebSocket and wss is WebSocket over TLS.
        /// </summary>
        ws = 0,
        wss = 1
    }
}
