/*
 * Static catalogue of the server endpoints the client can connect to. Each is a ConnectionVO built
 * from a display name, a WebSocket protocol, a host, port 443 and one further string. The static
 * constructor points DEFAULT_SERVER_ID at EU_GLOBAL_SERVER. That field is neither readonly nor
 * const, so other code can redirect the default at run time. AllServers supplies a fresh list of
 * most endpoints.
 */
using ElroRia.RockyCore.MessageHandling.VOs;
using System.Collections.Generic;

namespace ElroRia.Hellraiser.Net.Enums
{
    public static class Servers
    {
        /// <summary>
        /// This is assigned in the static constructor; field initializers run before its body, so
        /// EU_GLOBAL_SERVER already exists when it is copied here.
        /// </summary>
        public static ConnectionVO DEFAULT_SERVER_ID;
        /// <summary>
        /// Every endpoint in this first group uses the encrypted wss protocol.
        /// </summary>
        public static readonly ConnectionVO EU_GLOBAL_SERVER = new ConnectionVO("EU Global", Protocol.wss, "hellraiser-eu.publisher.example", 443, "HellraiserEU");
        public static readonly ConnectionVO EU_PRECLIENT_GOOGLEPLAY_SERVER = new ConnectionVO("EU Pre-Client GooglePlay", Protocol.wss, "hellraiser-preclient-googleplay.publisher.example", 443, "HellraiserEUPCGP");
        public static readonly ConnectionVO EU_PRECLIENT_ITUNES_SERVER = new ConnectionVO("EU Pre-Client iTunes", Protocol.wss, "hellraiser-preclient-itunes.publisher.example", 443, "HellraiserEUPCIT");
        public static readonly ConnectionVO PRECLIENT_APPROVAL_SERVER = new ConnectionVO("Approval Server", Protocol.wss, "hellraiser-approval.publisher.example", 443, "HellraiserApproval");
        public static readonly ConnectionVO APPROVAL_GLOBAL_SERVER = new ConnectionVO("Approval Global Server", Protocol.wss, "hellraiser-global-approval.publisher.example", 443, "HellraiserApprovalGlobal");


        public static readonly ConnectionVO QA_TEST_SERVER = new ConnectionVO("QA/Stable Test Server", Protocol.wss, "game-hellraiser-test.publisher.example", 443, "HellraiserTestQA_1");
        public static readonly ConnectionVO LBA_QA_TEST_SERVER = new ConnectionVO("LBA/QA/Stable Test Server", Protocol.wss, "hellraiser-lba.publisher.example", 443, "HellraiserLBA");

        /// <summary>
        /// This endpoint and every one after it uses plain ws while keeping port 443.
        /// </summary>
        public static readonly ConnectionVO DEV_TEST_SERVER = new ConnectionVO("Dev Test Server", Protocol.ws, "203.0.113.10", 443, "HellraiserTestDEV_1");
        public static readonly ConnectionVO TIMO_SERVER = new ConnectionVO("Jordan Server", Protocol.ws, "10.0.110.135", 443, "HellraiserTestDEV_1");
        public static readonly ConnectionVO BILL_SERVER = new ConnectionVO("Casey Server", Protocol.ws, "10.0.110.151", 443, "HellraiserCasey");
        public static readonly ConnectionVO PIERRE_SERVER = new ConnectionVO("Robin Server", Protocol.ws, "10.0.110.145", 443, "HellraiserRobin");
        public static readonly ConnectionVO MACIEJ_SERVER = new ConnectionVO("Morgan Server", Protocol.ws, "10.0.110.156", 443, "HellraiserMorgan");
        public static readonly ConnectionVO LOCAL_SERVER = new ConnectionVO("Local Server", Protocol.ws, "127.0.0.1", 443, "Hellraiser");
        public static readonly ConnectionVO AWESOME_SERVER = new ConnectionVO("Awesome Server", Protocol.ws, "10.0.110.31", 443, "HellraiserAvery");
        public static readonly ConnectionVO SIMON_SERVER = new ConnectionVO("Taylor Server", Protocol.ws, "10.0.7.13", 443, "HellraiserTaylor");
        public static readonly ConnectionVO TEAM1_DEV = new ConnectionVO("Team 1 Dev Server", Protocol.ws, "hellraiser-test-team1.publisher.example", 443, "HellraiserTestDEV_team1");
        public static readonly ConnectionVO TEAM2_DEV = new ConnectionVO("Team 2 Dev Server", Protocol.ws, "hellraiser-test-team2.publisher.example", 443, "HellraiserTestDEV_team2");
        public static readonly ConnectionVO PETER_SERVER = new ConnectionVO("Quinn Server", Protocol.ws, "10.0.110.138", 443, "HellraiserQuinn");

        /// <summary>
        /// Runs once, before the first access to any member of Servers.
        /// </summary>
        static Servers()
        {
            DEFAULT_SERVER_ID = EU_GLOBAL_SERVER;
        }

        /// <summary>
        /// Builds a new list on every read, so callers may reorder or trim it without affecting
        /// other readers. It holds 17 endpoints: test and development ones first, then the hosted
        /// ones.
        /// </summary>
        public static List<ConnectionVO> AllServers
        {
            get
            {
                List<ConnectionVO> ret = new List<ConnectionVO>();
                ret.Add(QA_TEST_SERVER);
                ret.Add(LBA_QA_TEST_SERVER);
                ret.Add(TEAM1_DEV);
                ret.Add(TEAM2_DEV);
                ret.Add(DEV_TEST_SERVER);
                ret.Add(LOCAL_SERVER);
                ret.Add(BILL_SERVER);
                ret.Add(TIMO_SERVER);
                ret.Add(PIERRE_SERVER);
                ret.Add(MACIEJ_SERVER);
                ret.Add(SIMON_SERVER);
                ret.Add(PETER_SERVER);
                ret.Add(AWESOME_SERVER);
                ret.Add(EU_GLOBAL_SERVER);
                ret.Add(EU_PRECLIENT_GOOGLEPLAY_SERVER);
                ret.Add(EU_PRECLIENT_ITUNES_SERVER);
                ret.Add(PRECLIENT_APPROVAL_SERVER);
                return ret;
            }
        }
    }
}
