using System;
using System.Collections.Generic;
using UnityEngine;

namespace ElroRia.Hellraiser.Helpers.Config
{
	/// <summary>
	/// Per-character art settings; here the combat turning angles, looked up by collector id.
	/// </summary>
	public class ArtPrefabSettings : ScriptableObject
	{
		public List<ArtCombatData> CombatData = new List<ArtCombatData>();

		/// <summary>
		/// The entry for the character, or one with all angles 0 if it has none.
		/// </summary>
		public ArtCombatData GetCombatData(string pCollectorId)
		{
			return CombatData.Find(d => d.CollectorId == pCollectorId) ?? new ArtCombatData { CollectorId = pCollectorId };
		}
	}

	/// <summary>
	/// How far (degrees about the up axis) a character turns from its default facing when fighting,
	/// moving and celebrating a win.
	/// </summary>
	[Serializable]
	public class ArtCombatData
	{
		public string CollectorId;
		public float CombatRotationAngle;
		public float MoveRotationAngle;
		public float WinRotationAngle;
	}
}
