/*
 * Read-only snapshot of the server's version data: the constructor sets all six values, and their
 * setters are private, so changing any of them means building a new instance. The constructor
 * takes server balancing before shared balancing, which is the opposite of the property order
 * below.
 */
namespace ElroRia.Hellraiser.Versions.VOs
{
    public class ServerVersionVO
    {
        public ServerVersionVO(string serverVersion, string serverCoreVersion, string serverBalancingVersion, string serverBalancingDate, string sharedBalancingVersion, string sharedBalancingDate)
        {
            this.ServerVersion = serverVersion;
            this.ServerCoreVersion = serverCoreVersion;
            this.BalancingServerXmlVersion = serverBalancingVersion;
            this.BalancingServerXmlDate = serverBalancingDate;
            this.BalancingSharedXmlVersion = sharedBalancingVersion;
            this.BalancingSharedXmlDate = sharedBalancingDate;
        }
        public string ServerVersion { get; private set; }
        public string ServerCoreVersion { get; private set; }
        public string BalancingSharedXmlVersion { get; private set; }
        public string BalancingSharedXmlDate { get; private set; }
        public string BalancingServerXmlVersion { get; private set; }
        public string BalancingServerXmlDate { get; private set; }
    }
}
