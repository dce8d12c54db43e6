/*
 * Joins one quest's server progress (ActiveQuest) with its balancing definition and derives counts
 * and completion from the first completion-condition group. UpdateActive swaps in a newer server
 * state and recomputes the counts, while IsComplete is evaluated fresh on each call. Id and the
 * other descriptive values come from the balancing data.
 */
using System.Collections;
using System.Text;

using ElroRia.Hellraiser.Net.Generated.QuestCommon;

using System.Collections.Generic;


namespace ElroRia.Hellraiser.Quests.Models
{
	public class ActiveQuestVO
	{
		/// <summary>
		/// Set by ActiveQuestManager once the completion signal and popup have fired for this
		/// quest.
		/// </summary>
		public bool hasNotifiedCompletion;

		private ActiveQuest activeQuest;
		private QuestBalancingData balancingData;

		private int _currentCount;
		#region Properties

		public string Id
		{
			get { return balancingData.id; }
		}

		public string ChainId
		{
			get { return balancingData.chain_id; }
		}

		public string LootGachaIds
		{
			get { return string.IsNullOrEmpty(balancingData.lootGachas) ? string.Empty : balancingData.lootGachas; }
		}

		public int CurrentCount
		{
			get { return _currentCount; }
		}

		private int _maxCount;

		public int MaxCount
		{
			get { return _maxCount; }
		}

		public string CurrentBehaviourId
		{
			get { return balancingData.behaviourId; }
		}

		public Hashtable CurrentBehaviourParams
		{
			get { return balancingData.behaviourParams; }
		}

		public bool IsRepeatable
		{
			get { return balancingData.repeatable; }
		}
		#endregion Properties

		public ActiveQuestVO(ActiveQuest active, QuestBalancingData balancing)
		{
			activeQuest = active;
			balancingData = balancing;
			UpdateCounts();
		}

		public void UpdateActive(ActiveQuest pActiveQuest)
		{
			activeQuest = pActiveQuest;
			UpdateCounts();
		}

		private void UpdateCounts()
		{
			_maxCount = 0;
			_currentCount = 0;

			// Example: required counts 5 and 3 with server counts 7 and 1 give CurrentCount 5 + 1
			// = 6 and MaxCount 8, because each server count is capped at its requirement.
			for (int i = 0; i < balancingData.completionConditions[0].Count; i++)
			{
				// The count is stored as text and parsed here; a non-numeric value throws
				// FormatException.
				int conditionCount = int.Parse(balancingData.completionConditions[0][i].count);
		

				for (int k = 0; k < activeQuest.conditions.Count; k++)
				{
					if (activeQuest.conditions[k].expression == balancingData.completionConditions[0][i].expression)
					{
						_currentCount += activeQuest.conditions[k].count >= conditionCount ? conditionCount : activeQuest.conditions[k].count ;
					}
				}
				// MaxCount adds every requirement even when the server reports no matching
				// condition, which then adds nothing to CurrentCount.
				_maxCount += conditionCount;
			}
		}

		/// <summary>
		/// A requirement with no matching server condition, or with an operator other than &gt;=,
		/// &gt; or ==, is never tested and so does not block completion; an empty group yields
		/// true.
		/// </summary>
		public bool IsComplete()
		{
			for (int i = 0; i < balancingData.completionConditions[0].Count; i++)
			{
				int conditionCount = int.Parse(balancingData.completionConditions[0][i].count);

				for (int k = 0; k < activeQuest.conditions.Count; k++)
				{
					if (activeQuest.conditions[k].expression == balancingData.completionConditions[0][i].expression)
					{
						int activeQuestConditionCount = activeQuest.conditions[k].count;

						switch (balancingData.completionConditions[0][i].Operator)
						{
							// Example with required 5: under >= a server count of 4 returns false
							// and 5 passes; > needs at least 6, and == needs exactly 5.
							case ">=":
								if (activeQuestConditionCount < conditionCount)
								{
									return false;
								}
								break;
							case ">":
								if (activeQuestConditionCount <= conditionCount)
								{
									return false;
								}
								break;
							case "==":
								if (activeQuestConditionCount != conditionCount)
								{
									return false;
								}
								break;
						}
					}
				}
			}
			return true;
		}

		public ClientParams CurrentClientParams
		{
			// Returns the first client params entry, or null when the list is missing or empty.
			get { return (balancingData.clientParams != null && balancingData.clientParams.Count > 0) ? balancingData.clientParams[0] : null; }
		}

		public List<List<QuestBalancingCondition>> CompletionConditions
		{
			get { return balancingData.completionConditions; }
		}

		/// <summary>
		/// Unlike the counts, this lists every completion group, not only the first.
		/// </summary>
		public override string ToString()
		{
			var conditionsSb = new StringBuilder("[\n");
			for (int i = 0; i < CompletionConditions.Count; i++)
			{
				conditionsSb.Append("\t\t[");
				for (int j = 0; j < CompletionConditions[i].Count; ++j)
				{
					var condition = CompletionConditions[i][j];
					conditionsSb.Append(condition);
				}
				conditionsSb.Append("]");
				if (i < CompletionConditions.Count - 1)
				{
					conditionsSb.Append(", ");
				}
				conditionsSb.AppendLine();
			}
			conditionsSb.AppendLine("\t]");

			return string.Format(
				"ActiveQuest {{\n\tID=\"{0}\",\n\tChainID=\"{1}\",\n\tCurrentCount=\"{2}\",\n\tMaxCount=\"{3}\",\n\tIsComplete=\"{4}\",\n\tIsRepeatable=\"{5}\",\n\tLootGachaIds=\"{6}\",\n\tCurrentBehaviourId=\"{7}\",\n\tCurrentClientParams=\"{8}\",\n\tCompletionConditions={9}}}",
				Id, ChainId, CurrentCount, MaxCount, IsComplete(), IsRepeatable, LootGachaIds, CurrentBehaviourId,
				CurrentClientParams, conditionsSb);
		}
	}
}
