using System;
using UnityEngine;

namespace ElroRia.SimpleLogger
{
	/// <summary>
	/// The game's logger: each line goes to the engine's Debug log, prefixed with its tags.
	/// Errors are also handed to OnError, or to OnErrorWithCode when they carry an error code.
	/// </summary>
	public static class LoggerUtil
	{
		public static event Action<LoggerTags, string> OnError;
		public static event Action<LoggerTags, string, int> OnErrorWithCode;

		public static void LogError(LoggerTags pTags, string pMessage)
		{
			Debug.LogError(Format(pTags, pMessage));

			if (OnError != null)
			{
				OnError(pTags, pMessage);
			}
		}

		public static void LogError(LoggerTags pTags, string pFormat, params object[] pArgs)
		{
			LogError(pTags, pArgs.Length > 0 ? string.Format(pFormat, pArgs) : pFormat);
		}

		public static void LogError(LoggerTags pTags, LoggerSubTag pSubTag, string pMessage)
		{
			LogError(pTags, pSubTag == LoggerSubTag.NONE ? pMessage : "[" + pSubTag + "] " + pMessage);
		}

		public static void LogError(LoggerTags pTags, int pErrorCode, string pFormat, params object[] pArgs)
		{
			LogError(pTags, pErrorCode, pArgs.Length > 0 ? string.Format(pFormat, pArgs) : pFormat);
		}

		public static void LogError(LoggerTags pTags, int pErrorCode, string pMessage)
		{
			Debug.LogError(Format(pTags, "(" + pErrorCode + ") " + pMessage));

			if (OnErrorWithCode != null)
			{
				OnErrorWithCode(pTags, pMessage, pErrorCode);
			}
		}

		public static void LogWarning(LoggerTags pTags, string pFormat, params object[] pArgs)
		{
			Debug.LogWarning(Format(pTags, pArgs.Length > 0 ? string.Format(pFormat, pArgs) : pFormat));
		}

		private static string Format(LoggerTags pTags, string pMessage)
		{
			return "[" + pTags + "] " + pMessage;
		}
	}
}
