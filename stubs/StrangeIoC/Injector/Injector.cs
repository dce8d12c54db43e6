// Stand-in for the IoC framework's injector (strange.extensions.injector.impl): fills [Inject] properties
// and fields of any visibility, then calls [PostConstruct] methods, base class first.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using strange.extensions.injector.api;

namespace strange.extensions.injector.impl
{
	public class Injector : IInjector
	{
		private const BindingFlags MEMBERS = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		private static readonly Dictionary<Type, MemberInfo[]> s_injections = new Dictionary<Type, MemberInfo[]>();
		private static readonly Dictionary<Type, MethodInfo[]> s_postConstructs = new Dictionary<Type, MethodInfo[]>();

		private readonly InjectionBinder _binder;

		public Injector(InjectionBinder pBinder)
		{
			_binder = pBinder;
		}

		public object Inject(object pTarget) { return Inject(pTarget, null); }

		/// <summary>Like Inject, with pValues (by type) taking precedence over the bindings, e.g. a signal's arguments.</summary>
		public object Inject(object pTarget, IDictionary<Type, object> pValues)
		{
			Type lType = pTarget.GetType();
			foreach (MemberInfo lMember in InjectionsOf(lType))
			{
				PropertyInfo lProperty = lMember as PropertyInfo;
				Type lMemberType = lProperty != null ? lProperty.PropertyType : ((FieldInfo)lMember).FieldType;
				object lName = ((InjectAttribute)lMember.GetCustomAttributes(typeof(InjectAttribute), false)[0]).name;
				object lValue;
				if (lName != null || pValues == null || !pValues.TryGetValue(lMemberType, out lValue))
				{
					lValue = _binder.GetInstance(lMemberType, lName);
				}
				if (lProperty != null) lProperty.SetValue(pTarget, lValue);
				else ((FieldInfo)lMember).SetValue(pTarget, lValue);
			}
			foreach (MethodInfo lMethod in PostConstructsOf(lType))
			{
				try
				{
					lMethod.Invoke(pTarget, null);
				}
				catch (TargetInvocationException lEx)
				{
					System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(lEx.InnerException ?? lEx).Throw();
				}
			}
			return pTarget;
		}

		private static IEnumerable<Type> Hierarchy(Type pType)
		{
			List<Type> lTypes = new List<Type>();
			for (Type lType = pType; lType != null && lType != typeof(object); lType = lType.BaseType) lTypes.Insert(0, lType);
			return lTypes;
		}

		private static MemberInfo[] InjectionsOf(Type pType)
		{
			lock (s_injections)
			{
				MemberInfo[] lMembers;
				if (!s_injections.TryGetValue(pType, out lMembers))
				{
					lMembers = Hierarchy(pType)
						.SelectMany(t => t.GetProperties(MEMBERS).Cast<MemberInfo>().Concat(t.GetFields(MEMBERS)))
						.Where(m => m.IsDefined(typeof(InjectAttribute), false))
						.ToArray();
					s_injections[pType] = lMembers;
				}
				return lMembers;
			}
		}

		private static MethodInfo[] PostConstructsOf(Type pType)
		{
			lock (s_postConstructs)
			{
				MethodInfo[] lMethods;
				if (!s_postConstructs.TryGetValue(pType, out lMethods))
				{
					// An override marked again is the same method as its base: called once.
					lMethods = Hierarchy(pType)
						.SelectMany(t => t.GetMethods(MEMBERS))
						.Where(m => m.IsDefined(typeof(PostConstructAttribute), false) && m.GetParameters().Length == 0)
						.GroupBy(m => (m.GetBaseDefinition().Module, m.GetBaseDefinition().MetadataToken))
						.Select(g => g.First())
						.ToArray();
					s_postConstructs[pType] = lMethods;
				}
				return lMethods;
			}
		}
	}
}
