/*
 * Data shapes for quest balancing: the quest list, each quest's definition with grouped completion
 * and precondition lists, single conditions, and client text keys. The code shown reads only the
 * first group of each nested condition list.
 */
using System.Collections;

using System.Collections.Generic;

using UnityEngine;


namespace ElroRia.Hellraiser.Quests.Models
{
	public class QuestBalancingWrapper
	{
		public List<QuestBalancingData> quests { get; set; }
	}

	public class QuestBalancingData
	{
		public string id;
		public string chain_id;
		public List<List<QuestBalancingCondition>> completionConditions;
		public List<List<QuestBalancingCondition>> preConditions;
		public string behaviourId;
		public Hashtable behaviourParams;
		public string lootGachas;
		public bool zeroProgress;
		public bool repeatable;
		public List<ClientParams> clientParams;
	}

	public class QuestBalancingCondition
	{
		public string expression { get; set; }

		public string Operator { get; set; }

		/// <summary>
		/// Held as text and parsed as an int by ActiveQuestVO.
		/// </summary>
		public string count { get; set; }

		/// <summary>
		/// Any expression containing quest counts as another quest's id, which ActiveQuestManager
		/// follows when walking preconditions.
		/// </summary>
		public bool IsQuestCondition
		{
			get
			{
				return expression.Contains("quest");
			}
		}

		public override string ToString()
		{
			string result = string.Format("{{\"{0}\" \"{1}\" \"{2}\"}}", expression, Operator, count);
			return result;
		}

	}

	public class ClientParams
	{
		public string locaKey { get; set; }

		public override string ToString()
		{
			return string.Format("{{locaKey=\"{0}\"", locaKey);
		}
	}
}
