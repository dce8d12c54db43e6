/*
 * Asset-held list of basic skill entries, searched by exact ID. Each entry can pull a sprite name
 * out of its icon string.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ElroRia.Hellraiser.Combat.Enums;

namespace ElroRia.Hellraiser.SkillSystem
{
	public class BasicSkillInfoListManifest : ScriptableObject
	{
        public List<BasicSkillInfo> skillList = new List<BasicSkillInfo>();

		public BasicSkillInfoListManifest()
        {
        }

		/// <summary>
		/// Linear scan that returns the first entry with a matching ID, or null when none match.
		/// </summary>
		public BasicSkillInfo GetBasicSkillInfoBySkillID(string ID)
		{
			for (int i = 0; i < skillList.Count; i++)
			{
				if (skillList[i].ID == ID)
					return skillList[i];
			}
			return null;
		}
	}
	
	[Serializable]
	public class BasicSkillInfo
	{
		public string ID;
		public string name;
		public string textId;
		public string icon;
		public ESkillType skillType;

		public BasicSkillInfo()
        {
        }

		public string GetSkillIconName ()
		{
			// Expects exactly one colon: "atlas:fire" returns "fire", while "fire" or "a:b:c"
			// return null.
			if (!string.IsNullOrEmpty(icon))
			{
				var split = icon.Split(':');
				if(split.Length == 2)
				{
					return split[1];
				}
			}
			return null;
		}
	}
}
