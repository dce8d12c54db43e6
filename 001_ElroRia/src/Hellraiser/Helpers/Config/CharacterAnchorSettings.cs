using System;
using System.Collections.Generic;
using UnityEngine;

namespace ElroRia.Hellraiser.Helpers.Config
{
	/// <summary>
	/// Per-character anchor settings shipped with the character's bundle: the shadow, the effect
	/// anchors and the passive effects for each star rating, and the character's sounds.
	/// </summary>
	public class CharacterAnchorSettings : ScriptableObject
	{
		public List<CharacterAnchorData> AnchorData = new List<CharacterAnchorData>();

		public SoundData Sounds = new SoundData();

		public ShadowAnchorData GetShadowData(string pCollectorId, int pStars)
		{
			return Find(pCollectorId, pStars).Shadow;
		}

		public List<EffectAnchorData> GetEffectAnchorData(string pCollectorId, int pStars)
		{
			return Find(pCollectorId, pStars).EffectAnchors;
		}

		/// <summary>
		/// Null when the character has no entry.
		/// </summary>
		public List<PassiveVFXData> PassiveFollowVFXData(string pCollectorId, int pStars)
		{
			CharacterAnchorData data = Find(pCollectorId, pStars);
			return data != null ? data.PassiveFollowVFX : null;
		}

		/// <summary>
		/// The entry for the character at this star rating, else the character's first entry.
		/// </summary>
		private CharacterAnchorData Find(string pCollectorId, int pStars)
		{
			return AnchorData.Find(d => d.CollectorId == pCollectorId && d.Stars == pStars)
				?? AnchorData.Find(d => d.CollectorId == pCollectorId);
		}
	}

	[Serializable]
	public class CharacterAnchorData
	{
		public string CollectorId;
		public int Stars;
		public ShadowAnchorData Shadow = new ShadowAnchorData();
		public List<EffectAnchorData> EffectAnchors = new List<EffectAnchorData>();
		public List<PassiveVFXData> PassiveFollowVFX = new List<PassiveVFXData>();
	}

	/// <summary>
	/// The bone the shadow follows and the shadow's size range.
	/// </summary>
	[Serializable]
	public class ShadowAnchorData
	{
		public string ReferenceBoneName;
		public float MinSize;
		public float MaxSize;
	}

	/// <summary>
	/// An effect anchor object and the bone whose rotation and/or position it follows.
	/// </summary>
	[Serializable]
	public class EffectAnchorData
	{
		public string AnchorName;
		public string ReferenceBoneName;
		public bool IsUpdateRotation;
		public bool IsUpdatePosition;
	}

	/// <summary>
	/// A passive effect that plays on the character at an anchor.
	/// </summary>
	[Serializable]
	public class PassiveVFXData
	{
		public string vfxName;
		public string AnchorName;
	}
}
