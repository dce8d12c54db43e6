// Stand-in for the game engine's inspector and editor attributes: they mark fields and classes for
// the engine's editor, which is not here, so they take their arguments and do nothing.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public abstract class PropertyAttribute : Attribute
	{
		public int order { get; set; }
	}

	/// <summary>The client also puts it on a serialized class.</summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public sealed class HideInInspector : Attribute { }

	public class HeaderAttribute : PropertyAttribute
	{
		public HeaderAttribute(string pHeader) { }
	}

	public class TooltipAttribute : PropertyAttribute
	{
		public TooltipAttribute(string pTooltip) { }
	}

	public class RangeAttribute : PropertyAttribute
	{
		public RangeAttribute(float pMin, float pMax) { }
	}

	public class SpaceAttribute : PropertyAttribute
	{
		public SpaceAttribute(float pHeight) { }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		/// <summary>The components that AddComponent adds first when the object lacks them.</summary>
		public readonly Type[] Types;
		public RequireComponent(Type pType) { Types = new[] { pType }; }
		public RequireComponent(Type pType, Type pType2) { Types = new[] { pType, pType2 }; }
		public RequireComponent(Type pType, Type pType2, Type pType3) { Types = new[] { pType, pType2, pType3 }; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class DisallowMultipleComponent : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }

	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public sealed class ContextMenu : Attribute
	{
		public ContextMenu(string pItemName) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class CreateAssetMenuAttribute : Attribute
	{
		public string menuName { get; set; }
		public string fileName { get; set; }
	}

	/// <summary>Callbacks the engine makes around serializing an object; nothing serializes here.</summary>
	public interface ISerializationCallbackReceiver
	{
		void OnBeforeSerialize();
		void OnAfterDeserialize();
	}
}

namespace UnityEngine.Serialization
{
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class FormerlySerializedAsAttribute : Attribute
	{
		public FormerlySerializedAsAttribute(string pOldName) { }
	}
}
