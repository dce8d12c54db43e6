using UnityEngine;

namespace ElroRia.Hellraiser.Helpers.Config
{
	/// <summary>
	/// The character shaders ("Settings/ShaderReferences"): the normal one and the one used while
	/// an actor fades. Loaded once and kept until Clear.
	/// </summary>
	public class ShaderReferenceObject : ScriptableObject
	{
		public const string RESOURCE_PATH = "Settings/ShaderReferences";

		private static ShaderReferenceObject instance;

		public Shader CharacterShader;
		public Shader CharacterFadeShader;

		public static ShaderReferenceObject GetShaderReferences()
		{
			if (instance == null)
			{
				instance = Resources.Load<ShaderReferenceObject>(RESOURCE_PATH) ?? CreateInstance<ShaderReferenceObject>();
			}
			return instance;
		}

		public static void Clear()
		{
			instance = null;
		}
	}
}
