/*
 * Describes the character shaders' settings as serializable structs, caches their property IDs and
 * keyword names, and applies them to a Material. SetChangedProperties compares a new settings set
 * with the previous one field by field and writes only what differs. The two on/off flags and the
 * overlay mode are applied by switching keywords. SetOverlayProperties and SetRimEffectProperties
 * write a whole group every time. HasCharacterShader tests a material against the two shaders held
 * by ShaderReferenceObject.
 */
using ElroRia.Hellraiser.Helpers.Config;
using System;
using UnityEngine;

namespace ElroRia.Hellraiser.Rendering
{
    public static class CharacterShaderHelper
    {
        /// <summary>
        /// SetOverlayMode maps each member to one keyword; a new member without its own case there
        /// falls back to the "_OVERLAY_OFF" keyword.
        /// </summary>
        public enum EOverlayMode
        {
            Off = 0,
            Cutoff,
            CutoffAndAlpha,
            CutoffBlend,
            CutoffBlendWithSpeed
        }

        public static readonly string NAME_BASE = "Infernals/Character Shader";
        public static readonly string NAME_FADE = "Infernals/Character Shader Fade";

        /// <summary>
        /// Enum.GetValues returns the members sorted by value, Off through CutoffBlendWithSpeed.
        /// SetOverlayMode builds its keyword array at the same indices.
        /// </summary>
        public static EOverlayMode[] AllOverlayModes = (EOverlayMode[]) Enum.GetValues (typeof (EOverlayMode));

        [Serializable]
        public struct CharacterShaderProperties
        {
            [Header ("Character Properties")]
            public Texture Texture;
            public bool EnableAlphaCutoff;
            public float AlphaCutoff;

            [Header ("Effect Properties")]
            public Color Color;
            public OverlayEffectProperties Overlay;
            public RimEffectProperties Rim;

            /// <summary>
            /// A default-constructed struct would have a transparent black color, a zero cutoff and
            /// the zero overlay mode. This field supplies usable starting values: white, cutoff off
            /// at 0.5, overlay and rim off.
            /// </summary>
            public static readonly CharacterShaderProperties Default = new CharacterShaderProperties()
            {
                Color = Color.white,

                Texture = null,
                EnableAlphaCutoff = false,
                AlphaCutoff = 0.5f,

                Overlay = OverlayEffectProperties.Default,
                Rim = RimEffectProperties.Default
            };
        }

        [Serializable]
        public struct OverlayEffectProperties
        {
            public EOverlayMode Mode;
            public Texture Texture;
            public float Cutoff;
            public float BlendSpeed;

            /// <summary>
            /// A zero-initialised overlay would have a blend speed of 0; the default uses 1 with a
            /// 0.5 cutoff.
            /// </summary>
            public static readonly OverlayEffectProperties Default = new OverlayEffectProperties()
            {
                Mode = EOverlayMode.Off,

                Texture = null,
                Cutoff = .5f,
                BlendSpeed = 1
            };
        }

        [Serializable]
        public struct RimEffectProperties
        {
            public bool Enabled;
            public Color Color;
            public float Intensity;
            public float Falloff;
            [Tooltip ("xyz = direction, w = rotational falloff (-1, 2)")]
            public Vector4 Direction;

            /// <summary>
            /// The rim starts disabled, with full intensity and falloff and a direction along
            /// negative z.
            /// </summary>
            public static readonly RimEffectProperties Default = new RimEffectProperties()
            {
                Enabled = false,

                Color = Color.white,
                Intensity = 1,
                Falloff = 1,
                Direction = new Vector4 (0, 0, -1, 0)
            };
        }

        /// <summary>
        /// Looked up once at type initialisation, so the setters below pass integer IDs instead of
        /// strings.
        /// </summary>
        public static class ShaderPropertyIDs
        {
            public static readonly int COLOR = Shader.PropertyToID ("_Color");
            public static readonly int TEXTURE = Shader.PropertyToID ("_MainTex");
            public static readonly int ALPHA_CUTOFF = Shader.PropertyToID ("_Cutoff");
            public static readonly int RIM_COLOR = Shader.PropertyToID ("_RimColor");
            public static readonly int RIM_INTENSITY = Shader.PropertyToID ("_RimIntensity");
            public static readonly int RIM_FALLOFF = Shader.PropertyToID ("_RimFalloff");
            public static readonly int RIM_DIRECTION = Shader.PropertyToID ("_RimDir");
            public static readonly int OVERLAY_TEXTURE = Shader.PropertyToID ("_OverlayTex");
            public static readonly int OVERLAY_CUTOFF = Shader.PropertyToID ("_OverlayCutoff");
            public static readonly int OVERLAY_BLENDSPEED = Shader.PropertyToID ("_BlendSpeed");
        }

        /// <summary>
        /// Each overlay keyword corresponds to one EOverlayMode value, and SetOverlayMode keeps at
        /// most one of them enabled.
        /// </summary>
        public static class ShaderKeywords
        {
            public static readonly string ENABLE_ALPHA_CUTOFF = "ENABLE_ALPHA_CUTOFF";
            public static readonly string ENABLE_RIM_EFFECT = "ENABLE_RIM_EFFECT";
            public static readonly string OVERLAY_OFF = "_OVERLAY_OFF";
            public static readonly string OVERLAY_CUTOFF = "_OVERLAY_CUTOFF";
            public static readonly string OVERLAY_CUTOFFANDALPHA = "_OVERLAY_CUTOFFANDALPHA";
            public static readonly string OVERLAY_CUTOFFBLEND = "_OVERLAY_CUTOFFBLEND";
            public static readonly string OVERLAY_CUTOFFBLENDWITHSPEED = "_OVERLAY_CUTOFFBLENDWITHSPEED";
        }

        public static bool HasCharacterShader (Material pMaterial)
        {
            ShaderReferenceObject ShaderRef = ShaderReferenceObject.GetShaderReferences();

            // Matches either the base or the fade character shader; a material using any other
            // shader returns false.
            return pMaterial.shader == ShaderRef.CharacterShader || pMaterial.shader == ShaderRef.CharacterFadeShader;
        }

        /// <summary>
        /// prevProps must describe what is actually on the material: a field that is equal in both
        /// sets is skipped even if the material holds something else. To write everything, pass a
        /// prevProps that differs in every field.
        /// </summary>
        public static void SetChangedProperties (Material pMaterial, CharacterShaderProperties props, CharacterShaderProperties prevProps)
        {
            if (props.Color != prevProps.Color)
                pMaterial.SetColor (ShaderPropertyIDs.COLOR, props.Color);
            
            if (props.Texture != prevProps.Texture)
                pMaterial.SetTexture (ShaderPropertyIDs.TEXTURE, props.Texture);

            if (props.EnableAlphaCutoff != prevProps.EnableAlphaCutoff)
                SetAlphaCutoffEnabled (pMaterial, props.EnableAlphaCutoff);
            
            // Float fields are compared exactly, so any change, however small, is written.
            if (props.AlphaCutoff != prevProps.AlphaCutoff)
                pMaterial.SetFloat (ShaderPropertyIDs.ALPHA_CUTOFF, props.AlphaCutoff);

            // A mode change goes through SetOverlayMode, which swaps the keyword set instead of
            // setting a value.
            if (props.Overlay.Mode != prevProps.Overlay.Mode)
                SetOverlayMode (pMaterial, props.Overlay.Mode);
            
            if (props.Overlay.Texture != prevProps.Overlay.Texture)
                pMaterial.SetTexture (ShaderPropertyIDs.OVERLAY_TEXTURE, props.Overlay.Texture);
            
            if (props.Overlay.Cutoff != prevProps.Overlay.Cutoff)
                pMaterial.SetFloat (ShaderPropertyIDs.OVERLAY_CUTOFF, props.Overlay.Cutoff);
            
            if (props.Overlay.BlendSpeed != prevProps.Overlay.BlendSpeed)
                pMaterial.SetFloat (ShaderPropertyIDs.OVERLAY_BLENDSPEED, props.Overlay.BlendSpeed);

            if (props.Rim.Enabled != prevProps.Rim.Enabled)
                SetRimEffectEnabled (pMaterial, props.Rim.Enabled);
            
            if (props.Rim.Color != prevProps.Rim.Color)
                pMaterial.SetColor (ShaderPropertyIDs.RIM_COLOR, props.Rim.Color);
            
            if (props.Rim.Intensity != prevProps.Rim.Intensity)
                pMaterial.SetFloat (ShaderPropertyIDs.RIM_INTENSITY, props.Rim.Intensity);
            
            if (props.Rim.Falloff != prevProps.Rim.Falloff)
                pMaterial.SetFloat (ShaderPropertyIDs.RIM_FALLOFF, props.Rim.Falloff);
            
            // Unity's Vector4 inequality is approximate, so a direction change smaller than its
            // epsilon is not written.
            if (props.Rim.Direction != prevProps.Rim.Direction)
                pMaterial.SetVector (ShaderPropertyIDs.RIM_DIRECTION, props.Rim.Direction);
        }

        public static void SetAlphaCutoffEnabled (Material pMaterial, bool value)
        {
            if (value)
                pMaterial.EnableKeyword (ShaderKeywords.ENABLE_ALPHA_CUTOFF);
            else
                pMaterial.DisableKeyword (ShaderKeywords.ENABLE_ALPHA_CUTOFF);
        }

        public static void SetOverlayMode (Material pMaterial, EOverlayMode mode)
        {
            // keywords[i] holds the keyword for AllOverlayModes[i]; the second loop depends on
            // these two arrays sharing indices.
            string[] keywords = new string[ AllOverlayModes.Length ];

            for ( int i = 0; i < AllOverlayModes.Length; i++ )
            {
                switch ( AllOverlayModes [i] )
                {
                    case EOverlayMode.Cutoff:
                        keywords [i] = ShaderKeywords.OVERLAY_CUTOFF;
                        break;

                    case EOverlayMode.CutoffAndAlpha:
                        keywords [i] = ShaderKeywords.OVERLAY_CUTOFFANDALPHA;
                        break;

                    case EOverlayMode.CutoffBlend:
                        keywords [i] = ShaderKeywords.OVERLAY_CUTOFFBLEND;
                        break;

                    case EOverlayMode.CutoffBlendWithSpeed:
                        keywords [i] = ShaderKeywords.OVERLAY_CUTOFFBLENDWITHSPEED;
                        break;

                    // Covers Off and any value without its own case.
                    default:
                        keywords [i] = ShaderKeywords.OVERLAY_OFF;
                        break;
                }
            }

            // Enables only the keyword matching mode and disables every other overlay keyword. The
            // IsKeywordEnabled checks skip calls that would change nothing. Example: for
            // CutoffBlend, index 3's keyword is enabled and the other four are disabled if set.
            for ( int i = 0; i < keywords.Length; i++ )
            {
                if ( mode == AllOverlayModes[i] )
                {
                    if ( !pMaterial.IsKeywordEnabled( keywords[i] ) )
                        pMaterial.EnableKeyword( keywords[i] );
                }
                else if ( pMaterial.IsKeywordEnabled( keywords[i] ) )
                {
                    pMaterial.DisableKeyword( keywords[i] );
                }
            }
        }

        public static void SetOverlayProperties (Material pMaterial, OverlayEffectProperties props)
        {
            SetOverlayProperties (pMaterial, props.Texture, props.Cutoff, props.BlendSpeed);
        }

        /// <summary>
        /// Writes all three values every time, with no comparison against what the material already
        /// holds.
        /// </summary>
        public static void SetOverlayProperties (Material pMaterial, Texture texture, float cutoff, float blendSpeed)
        {
            pMaterial.SetTexture (ShaderPropertyIDs.OVERLAY_TEXTURE, texture);
            pMaterial.SetFloat (ShaderPropertyIDs.OVERLAY_CUTOFF, cutoff);
            pMaterial.SetFloat (ShaderPropertyIDs.OVERLAY_BLENDSPEED, blendSpeed);
        }

        public static void SetRimEffectEnabled (Material pMaterial, bool value)
        {
            // Only the keyword changes; the rim color, intensity, falloff and direction already on
            // the material stay as they are.
            if (value)
                pMaterial.EnableKeyword (ShaderKeywords.ENABLE_RIM_EFFECT);
            else
                pMaterial.DisableKeyword (ShaderKeywords.ENABLE_RIM_EFFECT);
        }

        public static void SetRimEffectProperties (Material pMaterial, RimEffectProperties properties)
        {
            SetRimEffectProperties (pMaterial, properties.Color, properties.Intensity, properties.Falloff, properties.Direction);
        }

        /// <summary>
        /// Writes all four rim values every time, whether or not the rim keyword is enabled.
        /// </summary>
        public static void SetRimEffectProperties (Material pMaterial, Color color, float intensity, float falloff, Vector4 direction)
        {
            pMaterial.SetColor (ShaderPropertyIDs.RIM_COLOR, color);
            pMaterial.SetFloat (ShaderPropertyIDs.RIM_INTENSITY, intensity);
            pMaterial.SetFloat (ShaderPropertyIDs.RIM_FALLOFF, falloff);
            pMaterial.SetVector (ShaderPropertyIDs.RIM_DIRECTION, direction);
        }
    }
}
