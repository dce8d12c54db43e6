using System;
using System.Collections.Generic;
using ElroRia.Hellraiser.Combat.Enums;
using UnityEngine;

namespace ElroRia.Hellraiser.Helpers.Config
{
	/// <summary>
	/// The formation layouts ("Settings/FormationSettings"): per formation type, the spawn slots of
	/// the heroes and of the enemies.
	/// </summary>
	public class FormationSettings : ScriptableObject
	{
		public List<Formation> HeroFormations = new List<Formation>();
		public List<Formation> EnemyFormations = new List<Formation>();
	}

	[Serializable]
	public class Formation
	{
		public EFormationType Type;
		public Slot[] Slots;
	}

	/// <summary>
	/// One spawn point of a formation, and whether it stands in the front row.
	/// </summary>
	[Serializable]
	public class Slot
	{
		public Vector3 Position;
		public bool isFrontRow;
	}
}
