/*
 * Pushes a serialized set of character-shader properties onto the target actor's materials while a
 * BaseEffectController on the same object plays, and restores them when the effect is pooled.
 * Before StartEffect raises its events, OnPreStartEffect gathers the actor's initial renderer
 * materials that use the character shader, records their colors and applies the effect values at
 * once. LateUpdate then writes frame-to-frame changes to the serialized values, which may be
 * animated. OnPoolEffect runs on the return-to-pool signal, restoring the recorded values and
 * dropping the actor and materials.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.Events;

using ElroRia.Hellraiser.Actors.AnimationHandling.Controllers;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.Hellraiser.Helpers.Models;
using ElroRia.Hellraiser.Rendering;

namespace ElroRia.Hellraiser.Actors.EffectsHandling.Components
{
	[RequireComponent(typeof(BaseEffectController))]
	public class CharacterShaderFxComponent : MonoBehaviour
	{
		[Tooltip("Properties to set on the shader. These can be animated at runtime.")]
		[SerializeField]
		private CharacterShaderHelper.CharacterShaderProperties characterShaderProperties = CharacterShaderHelper.CharacterShaderProperties.Default;

		/// <summary>
		/// The three arrays run parallel to allMaterialsUsingCharacterShader, with index i for each
		/// material, and are reallocated on each start that finds at least one matching material.
		/// </summary>
		private CharacterShaderHelper.CharacterShaderProperties[] currentCharacterShaderProperties;

		private CharacterShaderHelper.CharacterShaderProperties[] initialCharacterShaderProperties;

		/// <summary>
		/// Holds the values last written to each material, which is the baseline LateUpdate hands
		/// to SetChangedProperties.
		/// </summary>
		private CharacterShaderHelper.CharacterShaderProperties[] prevCharacterShader;

		private List<Material> allMaterialsUsingCharacterShader;
		/// <summary>
		/// Counts the matching materials found at the last start; every loop uses it as its bound.
		/// </summary>
		private int materialsUsingCharacterShaderCount;

		private BaseEffectController fxController;
		private Actor targetActor;

		#region MonoBehaviour

		public void Awake()
		{
			fxController = GetComponent<BaseEffectController>();

			// Hooking the pre-start delegate sets up the materials before any StartEffectEvent
			// listeners run.
			fxController.PreStartEffectEvent += OnPreStartEffect;
			fxController.ReturnToPoolSignal.AddListener(OnPoolEffect);


			allMaterialsUsingCharacterShader = new List<Material>();
		}
		#endregion

		private void OnPreStartEffect()
		{
			targetActor = fxController.TargetActor;
	
			//get the list of character materials that use the character shader
			materialsUsingCharacterShaderCount = 0;
			// With no target actor, or none of its materials using the character shader, the count
			// stays 0, so LateUpdate and reset do nothing.
			if (targetActor)
			{
				foreach (Material mat in targetActor.ActorAnimController.InitialRendererMaterials)
				{
					if (CharacterShaderHelper.HasCharacterShader(mat))
					{
						materialsUsingCharacterShaderCount++;
						allMaterialsUsingCharacterShader.Add(mat);
					}
				}
			}

			//if there is at least one character shader, set up the properties
			if (materialsUsingCharacterShaderCount > 0)
			{
				initialCharacterShaderProperties = new CharacterShaderHelper.CharacterShaderProperties[materialsUsingCharacterShaderCount];
				currentCharacterShaderProperties = new CharacterShaderHelper.CharacterShaderProperties[materialsUsingCharacterShaderCount];
				prevCharacterShader = new CharacterShaderHelper.CharacterShaderProperties[materialsUsingCharacterShaderCount];

				// Every entry starts as the serialized settings; ApplyImmediate then overwrites
				// the colors in the initial array with the material's own.
				Initialize(initialCharacterShaderProperties);
				Initialize(currentCharacterShaderProperties);
				Initialize(prevCharacterShader);
				ApplyImmediate_EffectProperties();
			}
		}

		private void Initialize(CharacterShaderHelper.CharacterShaderProperties[] shaderProperties)
		{
			for (int i = 0; i < shaderProperties.Length; i++)
			{
				shaderProperties[i] = characterShaderProperties;
			}
		}

		/// <summary>
		/// Called from ReturnToPool before the controller deactivates and pools the object, so the
		/// materials get their recorded values back first.
		/// </summary>
		private void OnPoolEffect(BaseEffectController controller)
		{
			ResetImmediate_EffectProperties();

			targetActor = null;
			allMaterialsUsingCharacterShader.Clear();
		}

		private void ApplyImmediate_EffectProperties()
		{
			for (int i = 0; i < materialsUsingCharacterShaderCount; i++)
			{
				Material material = allMaterialsUsingCharacterShader[i];

				Color currentColor = material.GetColor(CharacterShaderHelper.ShaderPropertyIDs.COLOR);
				Color initialColor = initialCharacterShaderProperties[i].Color;

				// Capture the material's own color, and its rim color when the shader has one, so
				// reset can restore them; the other initial fields keep the serialized values that
				// Initialize copied in.
				initialCharacterShaderProperties[i].Color = currentColor;

				if (material.HasProperty(CharacterShaderHelper.ShaderPropertyIDs.RIM_COLOR))
				{
					Color currentRimColor = material.GetColor(CharacterShaderHelper.ShaderPropertyIDs.RIM_COLOR);
					initialColor = initialCharacterShaderProperties[i].Rim.Color;

					initialCharacterShaderProperties[i].Rim.Color = currentRimColor;
				}

				material.SetColor(CharacterShaderHelper.ShaderPropertyIDs.COLOR, characterShaderProperties.Color);

				CharacterShaderHelper.SetOverlayMode(material, characterShaderProperties.Overlay.Mode);
				CharacterShaderHelper.SetOverlayProperties(material, characterShaderProperties.Overlay);
				CharacterShaderHelper.SetRimEffectEnabled(material, characterShaderProperties.Rim.Enabled);
				CharacterShaderHelper.SetRimEffectProperties(material, characterShaderProperties.Rim);

				//set the current material to the FX parameters and record those to avoid overriding them
				prevCharacterShader[i].Overlay = currentCharacterShaderProperties[i].Overlay = characterShaderProperties.Overlay;
				prevCharacterShader[i].Rim = currentCharacterShaderProperties[i].Rim = characterShaderProperties.Rim;
			}
		}

		public void ResetImmediate_EffectProperties()
		{
			for (int i = 0; i < materialsUsingCharacterShaderCount; i++)
			{
				Material material = allMaterialsUsingCharacterShader[i];

				var initialProperties = initialCharacterShaderProperties[i];
				// A material that no longer reports the character shader gets only its color back.
				if (!CharacterShaderHelper.HasCharacterShader(material))
				{
					material.SetColor(CharacterShaderHelper.ShaderPropertyIDs.COLOR, initialProperties.Color);
				}
				else
				{
					material.SetColor(CharacterShaderHelper.ShaderPropertyIDs.COLOR, initialProperties.Color);
					CharacterShaderHelper.SetOverlayMode(material, initialProperties.Overlay.Mode);
					CharacterShaderHelper.SetOverlayProperties(material, initialProperties.Overlay);
					CharacterShaderHelper.SetRimEffectEnabled(material, initialProperties.Rim.Enabled);
					CharacterShaderHelper.SetRimEffectProperties(material, initialProperties.Rim);

					//set the current material to the FX parameters and record those to avoid overriding them
					prevCharacterShader[i].Color = currentCharacterShaderProperties[i].Color = initialProperties.Color;
					prevCharacterShader[i].Overlay = currentCharacterShaderProperties[i].Overlay = initialProperties.Overlay;
					prevCharacterShader[i].Rim = currentCharacterShaderProperties[i].Rim = initialProperties.Rim;
				}
			}
		}

		private void LateUpdate()
		{
			for (int i = 0; i < materialsUsingCharacterShaderCount; i++)
			{
				Material material = allMaterialsUsingCharacterShader[i];

				// Passing the last-written values gives the helper a baseline; storing the current
				// settings afterwards makes them the next frame's baseline, so animated changes
				// are pushed each frame.
				CharacterShaderHelper.SetChangedProperties(material, characterShaderProperties, prevCharacterShader[i]);

				//set the current material to the FX parameters and record those to avoid overriding them
				prevCharacterShader[i] = characterShaderProperties;
			}
		}
	}
}
