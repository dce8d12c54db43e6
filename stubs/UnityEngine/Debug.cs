// Stand-in for the game engine's Debug and Application: log lines go to the console and raise
// Application.logMessageReceived; Quit ends the frame loop.
using System;
using System.IO;

namespace UnityEngine
{
	public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

	public static class Debug
	{
		/// <summary>
		/// Always true in this stub, whereas Unity gives true only in the editor and in development
		/// builds.
		/// </summary>
		public static bool isDebugBuild { get { return true; } }

		public static void Log(object pMessage) { Write(LogType.Log, pMessage, null); }
		public static void Log(object pMessage, Object pContext) { Write(LogType.Log, pMessage, pContext); }
		public static void LogFormat(string pFormat, params object[] pArgs) { Log(string.Format(pFormat, pArgs)); }
		public static void LogWarning(object pMessage) { Write(LogType.Warning, pMessage, null); }
		public static void LogWarning(object pMessage, Object pContext) { Write(LogType.Warning, pMessage, pContext); }
		public static void LogWarningFormat(string pFormat, params object[] pArgs) { LogWarning(string.Format(pFormat, pArgs)); }
		public static void LogError(object pMessage) { Write(LogType.Error, pMessage, null); }
		public static void LogError(object pMessage, Object pContext) { Write(LogType.Error, pMessage, pContext); }
		public static void LogErrorFormat(string pFormat, params object[] pArgs) { LogError(string.Format(pFormat, pArgs)); }
		public static void LogException(Exception pException) { LogException(pException, null); }
		public static void LogException(Exception pException, Object pContext) { Write(LogType.Exception, pException.GetType().Name + ": " + pException.Message, pContext, pException.StackTrace); }
		public static void Assert(bool pCondition) { if (!pCondition) Write(LogType.Assert, "Assertion failed", null); }
		public static void Assert(bool pCondition, object pMessage) { if (!pCondition) Write(LogType.Assert, pMessage, null); }
		public static void DrawLine(Vector3 pStart, Vector3 pEnd) { }
		public static void DrawLine(Vector3 pStart, Vector3 pEnd, Color pColor) { }
		public static void DrawLine(Vector3 pStart, Vector3 pEnd, Color pColor, float pDuration) { }
		public static void DrawRay(Vector3 pStart, Vector3 pDir) { }
		/// <summary>
		/// Break and the DrawLine and DrawRay calls do nothing here, whereas Unity pauses the
		/// editor on Break and draws the lines in the Scene view.
		/// </summary>
		public static void Break() { }

		private static void Write(LogType pType, object pMessage, Object pContext, string pStack = null)
		{
			string lText = pMessage == null ? "Null" : pMessage.ToString();
			TextWriter lOut = pType == LogType.Log ? Console.Out : Console.Error;
			lOut.WriteLine((pType == LogType.Log ? "" : "[" + pType + "] ") + lText + (pType == LogType.Exception && pStack != null ? "\n" + pStack : ""));
			Application.RaiseLog(lText, pStack ?? Environment.StackTrace, pType);
		}
	}
}
