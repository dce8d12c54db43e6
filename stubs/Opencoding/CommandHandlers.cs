// Replacement for the typed-command debug console (Opencoding.CommandHandlerSystem): methods marked
// [CommandHandler] are registered per object or type, and a typed line runs the handler whose name
// (the attribute's Name, else the method name; case-insensitive) is its first word, with the other
// words converted to the method's parameter types.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace Opencoding.CommandHandlerSystem
{
	[AttributeUsage(AttributeTargets.Method)]
	public class CommandHandlerAttribute : Attribute
	{
		public string Name { get; set; }
		public string Description { get; set; }
	}

	public static class CommandHandlers
	{
		private class Handler
		{
			public string Name;
			public MethodInfo Method;
			public object Target;
		}

		private const BindingFlags ANY_ACCESS = BindingFlags.Public | BindingFlags.NonPublic;
		private static readonly List<Handler> s_handlers = new List<Handler>();

		/// <summary>Registers the instance methods of pTarget that carry [CommandHandler].</summary>
		public static void RegisterCommandHandlers(object pTarget)
		{
			Register(pTarget.GetType(), pTarget, BindingFlags.Instance);
		}

		/// <summary>Registers the static methods of pType that carry [CommandHandler].</summary>
		public static void RegisterCommandHandlers(Type pType)
		{
			Register(pType, null, BindingFlags.Static);
		}

		public static void UnregisterCommandHandlers(object pTarget)
		{
			lock (s_handlers) s_handlers.RemoveAll(h => ReferenceEquals(h.Target, pTarget));
		}

		/// <summary>
		/// Runs one typed line. An unknown command or arguments that fit no handler of that name are
		/// answered with a message; returns whether a handler ran.
		/// </summary>
		public static bool Execute(string pLine)
		{
			List<string> lWords = Split(pLine);
			if (lWords.Count == 0) return false;
			string lName = lWords[0];
			string[] lArgs = lWords.Skip(1).ToArray();
			List<Handler> lCandidates;
			lock (s_handlers) lCandidates = s_handlers.Where(h => string.Equals(h.Name, lName, StringComparison.OrdinalIgnoreCase)).ToList();
			if (lCandidates.Count == 0)
			{
				Debug.Log("Unknown command: " + lName);
				return false;
			}
			foreach (Handler lHandler in lCandidates)
			{
				object[] lValues;
				if (!TryConvert(lHandler.Method.GetParameters(), lArgs, out lValues)) continue;
				try
				{
					lHandler.Method.Invoke(lHandler.Target, lValues);
				}
				catch (TargetInvocationException lEx)
				{
					Debug.LogException(lEx.InnerException ?? lEx);
				}
				return true;
			}
			Debug.Log("Wrong arguments for " + lName + ". Usage: " + string.Join(" | ", lCandidates.Select(Usage)));
			return false;
		}

		private static void Register(Type pType, object pTarget, BindingFlags pScope)
		{
			lock (s_handlers)
			{
				foreach (MethodInfo lMethod in pType.GetMethods(pScope | ANY_ACCESS | BindingFlags.FlattenHierarchy))
				{
					CommandHandlerAttribute lAttribute = lMethod.GetCustomAttribute<CommandHandlerAttribute>();
					if (lAttribute == null) continue;
					// A method registered again (a new game start's handler object) replaces the earlier registration.
					s_handlers.RemoveAll(h => h.Method == lMethod);
					s_handlers.Add(new Handler { Name = lAttribute.Name ?? lMethod.Name, Method = lMethod, Target = pTarget });
				}
			}
		}

		private static bool TryConvert(ParameterInfo[] pParameters, string[] pArgs, out object[] pValues)
		{
			pValues = new object[pParameters.Length];
			int lNext = 0;
			for (int i = 0; i < pParameters.Length; i++)
			{
				ParameterInfo lParameter = pParameters[i];
				if (lParameter.IsDefined(typeof(ParamArrayAttribute)))
				{
					Type lElementType = lParameter.ParameterType.GetElementType();
					Array lRest = Array.CreateInstance(lElementType, pArgs.Length - lNext);
					for (int j = 0; lNext < pArgs.Length; j++, lNext++)
					{
						object lElement;
						if (!TryConvert(pArgs[lNext], lElementType, out lElement)) return false;
						lRest.SetValue(lElement, j);
					}
					pValues[i] = lRest;
				}
				else if (lNext < pArgs.Length)
				{
					if (!TryConvert(pArgs[lNext++], lParameter.ParameterType, out pValues[i])) return false;
				}
				else if (lParameter.HasDefaultValue)
				{
					pValues[i] = lParameter.DefaultValue;
				}
				else
				{
					return false;
				}
			}
			return lNext == pArgs.Length;
		}

		private static bool TryConvert(string pText, Type pType, out object pValue)
		{
			pValue = null;
			try
			{
				if (pType == typeof(string))
				{
					pValue = pText;
				}
				else if (pType.IsEnum)
				{
					pValue = Enum.Parse(pType, pText, true);
					if (!Enum.IsDefined(pType, pValue)) return false;
				}
				else if (pType == typeof(bool))
				{
					if (pText == "1" || pText == "0") pValue = pText == "1";
					else pValue = bool.Parse(pText);
				}
				else
				{
					pValue = Convert.ChangeType(pText, pType, CultureInfo.InvariantCulture);
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		private static string Usage(Handler pHandler)
		{
			return pHandler.Name + string.Concat(pHandler.Method.GetParameters().Select(p => " " + p.ParameterType.Name + (p.HasDefaultValue ? "?" : "")));
		}

		/// <summary>Splits a line into words; double quotes keep spaces inside one word.</summary>
		private static List<string> Split(string pLine)
		{
			List<string> lWords = new List<string>();
			StringBuilder lWord = null;
			bool lQuoted = false;
			foreach (char lChar in pLine ?? string.Empty)
			{
				if (lChar == '"')
				{
					lQuoted = !lQuoted;
					if (lWord == null) lWord = new StringBuilder();
				}
				else if (char.IsWhiteSpace(lChar) && !lQuoted)
				{
					if (lWord != null) lWords.Add(lWord.ToString());
					lWord = null;
				}
				else
				{
					if (lWord == null) lWord = new StringBuilder();
					lWord.Append(lChar);
				}
			}
			if (lWord != null) lWords.Add(lWord.ToString());
			return lWords;
		}
	}
}
