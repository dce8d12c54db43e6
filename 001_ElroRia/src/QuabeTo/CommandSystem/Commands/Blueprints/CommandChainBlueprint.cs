using System;
using System.Collections.Generic;
using System.Reflection;
using QuabeTo.CommandSystem.Attributes;
using QuabeTo.CommandSystem.DataProviders;

namespace QuabeTo.CommandSystem.Commands.Blueprints
{
	/// <summary>
	/// Keeps a command graph as prototype and builds deep copies of it: every command is cloned,
	/// and its [NodeConnection] members (single commands or command lists) point at the copies.
	/// All commands of one copy share the data provider handed to Construct.
	/// </summary>
	public class CommandChainBlueprint : IBlueprint<IGameCommand>
	{
		private IGameCommand prototype;

		public CommandChainBlueprint(IGameCommand pPrototype)
		{
			prototype = pPrototype;
		}

		public IGameCommand Construct()
		{
			return Construct(null);
		}

		public IGameCommand Construct(IDataProvider pData)
		{
			return Copy(prototype, pData, new Dictionary<IGameCommand, IGameCommand>());
		}

		public void Update(IGameCommand pPrototype)
		{
			prototype = pPrototype;
		}

		private static IGameCommand Copy(IGameCommand pSource, IDataProvider pData, Dictionary<IGameCommand, IGameCommand> pCopies)
		{
			if (pSource == null) return null;
			IGameCommand lClone;
			// A command reached twice in the graph is copied once.
			if (pCopies.TryGetValue(pSource, out lClone)) return lClone;

			lClone = pSource.Clone();
			lClone.data = pData;
			pCopies.Add(pSource, lClone);

			for (Type lType = pSource.GetType(); lType != null; lType = lType.BaseType)
			{
				foreach (FieldInfo lField in lType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!lField.IsDefined(typeof(NodeConnectionAttribute), true)) continue;
					lField.SetValue(lClone, CopyConnection(lField.GetValue(pSource), pData, pCopies));
				}
			}
			return lClone;
		}

		private static object CopyConnection(object pValue, IDataProvider pData, Dictionary<IGameCommand, IGameCommand> pCopies)
		{
			if (pValue is IGameCommand)
			{
				return Copy((IGameCommand)pValue, pData, pCopies);
			}
			if (pValue is List<IGameCommand>)
			{
				List<IGameCommand> lCopy = new List<IGameCommand>();
				foreach (IGameCommand lCommand in (List<IGameCommand>)pValue)
				{
					lCopy.Add(Copy(lCommand, pData, pCopies));
				}
				return lCopy;
			}
			return pValue;
		}
	}
}
