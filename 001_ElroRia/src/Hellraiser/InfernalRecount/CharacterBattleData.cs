/*
 * Battle statistics for each character. Each CharacterBattleData holds four accumulators, for
 * damage done, damage taken, healing done and healing taken, each labelled with the character's
 * name. Each accumulator keeps a list of reason-value entries plus a running total.
 */
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.InfernalBot;
using ElroRia.Hellraiser.Actors.Common.VOs;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.Hellraiser.Combat.VOs;
using ElroRia.Hellraiser.General.Enums;
using ElroRia.Hellraiser.Tracking;
using ElroRia.RockyCore.AccountHandling.Models;

using System.Collections.Generic;

using UnityEngine;

namespace ElroRia.Hellraiser.InfernalRecount
{
	public class CharacterBattleData
	{
		public string Id;
		public string Name;
		public SingleBattleData DamageDone;
		public SingleBattleData DamageTaken;
		public SingleBattleData HealingDone;
		public SingleBattleData HealingTaken;

		public CharacterBattleData(string pId, string pName)
		{
			Id = pId;
			Name = pName;
			DamageDone = new SingleBattleData(Name);
			DamageTaken = new SingleBattleData(Name);
			HealingDone = new SingleBattleData(Name);
			HealingTaken = new SingleBattleData(Name);
		}
	}

	public class SingleBattleData
	{
		public string Name;
		public ValueCollection Values = new ValueCollection();

		public SingleBattleData(string pName)
		{
			Name = pName;
		}
	}


	public class ValueCollection
	{
		public float Total = 0;
		public List<KeyValuePair<string, float>> ValueList = new List<KeyValuePair<string, float>>();

		/// <summary>
		/// Appends the entry and adds its value to Total. For example, AddValue(120, "Fireball")
		/// followed by AddValue(30) gives a Total of 150, with the second entry under the default
		/// reason. Total matches the sum of the list only while changes go through AddValue and
		/// Clear.
		/// </summary>
		public void AddValue(float pValue , string pReason= "SkillName")
		{
			ValueList.Add(new KeyValuePair<string, float>(pReason , pValue) );
			Total += pValue;
		}

		public void Clear()
		{
			Total = 0;
			ValueList.Clear();
		}



	}
}
