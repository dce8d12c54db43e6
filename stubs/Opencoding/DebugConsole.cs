// Replacement for the debug console's screen (Opencoding.Console): the terminal. Lines typed on
// standard input, or handed in by the start program, run as console commands on the engine's frames.
using System.Threading;
using Opencoding.CommandHandlerSystem;
using UnityEngine;

namespace Opencoding.Console
{
	public static class DebugConsole
	{
		private static Thread s_reader;

		/// <summary>Queues one typed line to run in the next frame, as the engine's input.</summary>
		public static void Post(string pLine)
		{
			EngineLoop.Post(() => CommandHandlers.Execute(pLine));
		}

		/// <summary>Starts reading standard input in the background; each line is posted to the frame loop.</summary>
		public static void ListenToStandardInput()
		{
			if (s_reader != null) return;
			s_reader = new Thread(() =>
			{
				string lLine;
				while ((lLine = System.Console.In.ReadLine()) != null) Post(lLine);
			}) { IsBackground = true, Name = "Console input" };
			s_reader.Start();
		}
	}
}
