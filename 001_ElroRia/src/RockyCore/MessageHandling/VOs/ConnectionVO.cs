/*
 * Describes one server endpoint: name, protocol, host, port and zone. Only Protocol can be set
 * after construction. ConnectionModel.Set copies these values, and ToString lists all five for
 * logging.
 */
namespace ElroRia.RockyCore.MessageHandling.VOs
{
    public class ConnectionVO
    {
        public Protocol Protocol { get; set; }
        public string Host { get; private set; }
        /// <summary>
        /// Stored exactly as given. ConnectionModel may override it for the local server from an
        /// environment variable.
        /// </summary>
        public int Port { get; private set; }
        public string Zone { get; private set; }
        public string Name { get; private set; }

        public ConnectionVO(string name, Protocol protocol, string host, int port, string zone)
        {
            Protocol = protocol;
            Host = host;
            Port = port;
            Zone = zone;
            Name = name;
        }

        public override string ToString()
        {
            return string.Format(
                "ConnectionVO [Protocol: {0}, Host: {1}, Port: {2}, Zone: {3}, Name: {4}]",
                Protocol,
                Host,
                Port,
                Zone,
                Name
            );
        }
    }
}
