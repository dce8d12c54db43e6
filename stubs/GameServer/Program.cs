// Stand-in for the game server, started on its own:
//   dotnet run --project stubs/GameServer -- [--port N] [--asset-url URL]
// The port comes from --port, else from ELRORIA_LOCAL_SERVER_PORT (the variable the client reads
// for its local server's port), else 443 as in the client's local server entry. It runs until
// the process is stopped (Ctrl+C, which first tells the connected clients that it shuts down in
// SHUTDOWN_NOTICE_SECONDS and waits them out, or a kill).
using System;
using System.IO;
using System.Threading;

namespace GameServer
{
	public static class Program
	{
		public const string PORT_VARIABLE = "ELRORIA_LOCAL_SERVER_PORT";
		public const int DEFAULT_PORT = 443;
		public const int SHUTDOWN_NOTICE_SECONDS = 5;

		public static int Main(string[] pArgs)
		{
			int lPort = DEFAULT_PORT;
			string lVariable = Environment.GetEnvironmentVariable(PORT_VARIABLE);
			if (!string.IsNullOrEmpty(lVariable))
			{
				lPort = int.Parse(lVariable);
			}
			string lAssetUrl = new Uri(Path.Combine(AppContext.BaseDirectory, "assets") + Path.DirectorySeparatorChar).AbsoluteUri;
			for (int i = 0; i + 1 < pArgs.Length; i += 2)
			{
				if (pArgs[i] == "--port")
				{
					lPort = int.Parse(pArgs[i + 1]);
				}
				else if (pArgs[i] == "--asset-url")
				{
					lAssetUrl = pArgs[i + 1];
				}
			}

			Server lServer = new Server { AssetFileServerUrl = lAssetUrl };
			lServer.Start(lPort);
			ManualResetEventSlim lStop = new ManualResetEventSlim();
			Console.CancelKeyPress += (pSender, pEvent) => { pEvent.Cancel = true; lStop.Set(); };
			lStop.Wait();
			lServer.NotifyShutdown(SHUTDOWN_NOTICE_SECONDS);
			Thread.Sleep(SHUTDOWN_NOTICE_SECONDS * 1000);
			lServer.Stop();
			return 0;
		}
	}
}
