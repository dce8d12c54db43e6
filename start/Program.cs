// The start example: selects the server by the client's own list (default "Local Server"), builds
// the Init scene's root objects, passes typed lines to the console and runs frames until the
// program quits; the console line `click NAME` taps a button. Arguments: [--offline] [--server NAME] [--bot].
using System;
using System.Linq;
using ElroRia.Hellraiser.Core.Config;
using ElroRia.Hellraiser.Net.Enums;
using Opencoding.Console;
using UnityEngine;

namespace ElroRia.Start
{
	public static class Program
	{
		public static int Main(string[] pArgs)
		{
			int lServerIndex = Array.IndexOf(pArgs, "--server");
			string lServer = lServerIndex >= 0 && lServerIndex + 1 < pArgs.Length ? pArgs[lServerIndex + 1] : Servers.LOCAL_SERVER.Name;
			Servers.DEFAULT_SERVER_ID = Servers.AllServers.First(s => s.Name == lServer);
			HellraiserContext.StartBot = pArgs.Contains("--bot");
			InitScene.Build(pArgs.Contains("--offline"));
			Taps.Listen();
			DebugConsole.ListenToStandardInput();
			EngineLoop.Run();
			return 0;
		}
	}
}
