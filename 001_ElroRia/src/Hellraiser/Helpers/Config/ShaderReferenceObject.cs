using UnityEngine;

namespace ElroRia.Hellraiser.Helpers.Config
{
	/// <summary>
	/// The character shaders, shared by everything that swaps a character between its normal and
	/// its fading shader. Loaded once from Resources; Clear drops it when the game restarts.
	/// </summary>
	public class ShaderReferenceObject : ScriptableObject
	{
		private const string RESOURCE_PATH = "Settings/ShaderReferenceObject";

		private static ShaderReferenceObject _instance;

		public Shader CharacterShader;
		public Shader CharacterFadeShader;

		/// <summary>
		/// The settings from Resources; an empty one when none ships.
		/// </summary>
		public static ShaderReferenceObject GetShaderReferences()
		{
			if (_instance == null)
			{
				_instance = Resources.Load<ShaderReferenceObject>(RESOURCE_PATH);
				if (_instance == null)
				{
					_instance = CreateInstance<ShaderReferenceObject>();
				}
			}
			return _instance;
		}

		public static void Clear()
		{
			_instance = null;
		}
	}
}
