/*
 * Tracks the player's quests on the client, sorted into normal quests, chains, achievements and
 * triggers by substrings of their ids. UpdateActiveQuestsFromServer either refreshes an existing
 * ActiveQuestVO and announces completion through the public signals, or builds a new one from the
 * data given to InitQuestBalancingData, which must be called first. Only one finish request is
 * sent at a time, and later ones wait in questsToFinish. OnQuestFinished, subscribed in Init,
 * removes the finished entries, shows rewards and sends the queued ones.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.QuestCommon;
using ElroRia.Hellraiser.Quests.Commands;
using ElroRia.Hellraiser.RewardSystem.Controllers;
using ElroRia.Hellraiser.RewardSystem.VOs;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.SimpleLogger;

using strange.extensions.signal.impl;

using UnityEngine;

using System.Collections;


namespace ElroRia.Hellraiser.Quests.Models
{

	public class ActiveQuestManager
	{
		[Inject]
		public UIManager UiManager { get; set; }

		[Inject]
		public FinishQuestPreServerSignal FinishQuestPreServer { get; set; }

		[Inject]
		public AccountCallbacks AccountCallbacks { get; set; }

		[Inject]
		public ParseRewardHelper ParseRewardHelper { get; set; }

		[Inject]
		public RewardController RewardController { get; set; }

		/// <summary>
		/// These markers are matched against quest ids: chain, quest and achievement by substring
		/// anywhere in the id, trigger only as a prefix.
		/// </summary>
		public const string CHAIN_QUEST = "chain";
		public const string NORMAL_QUEST = "quest";
		public const string ACHIEVEMENT = "achievement";
		public const string TRIGGER = "trigger";

		private readonly List<ActiveQuestVO> activeQuests = new List<ActiveQuestVO>();
		private readonly List<ActiveQuestVO> activeChainQuests = new List<ActiveQuestVO>();
		private readonly List<ActiveQuestVO> achievementsQuests = new List<ActiveQuestVO>();
		private readonly Dictionary<string, ActiveQuestVO> activeTriggers = new Dictionary<string, ActiveQuestVO>();

		/// <summary>
		/// Holds quests asked to finish while a request is already in flight; OnQuestFinished sends
		/// them as one batch.
		/// </summary>
		private readonly List<ActiveQuestVO> questsToFinish = new List<ActiveQuestVO>();

		/// <summary>
		/// True from dispatching a finish request until OnQuestFinished runs; while it is set,
		/// finish calls only queue.
		/// </summary>
		private bool isWaitingForQuestFinishing;

		private List<QuestBalancingData> balancingDatas;

		public readonly Signal<ActiveQuestVO> onQuestCompleted = new Signal<ActiveQuestVO>();
		public readonly Signal<ActiveQuestVO> onChainCompleted = new Signal<ActiveQuestVO>();
		public readonly Signal<ActiveQuestVO> onAchievementCompleted = new Signal<ActiveQuestVO>();
		public readonly Signal<string> onAchievementFinished = new Signal<string>();
		public readonly Signal<string> onTriggerCompleted = new Signal<string>();
		
		[PostConstruct]
		public void Init()
		{
			AccountCallbacks.OnFinishQuestCallback.AddListener(OnQuestFinished);
		}

		public void OnDestroy()
		{
			AccountCallbacks.OnFinishQuestCallback.RemoveListener(OnQuestFinished);
		}

		#region Quest Handling

		public void InitQuestBalancingData(List<QuestBalancingData> pBalancingDatas)
		{
			balancingDatas = pBalancingDatas;
		}

		public void UpdateActiveQuestsFromServer(List<ActiveQuest> pUpdatedQuests)
		{

			for (int i = 0; i < pUpdatedQuests.Count; i++)
			{
				ActiveQuest updatedQuest = pUpdatedQuests[i];

				ProcessUpdatedQuest(updatedQuest);
			}
		}

		private void ProcessUpdatedQuest(ActiveQuest updatedQuest)
		{
			// The && chain short-circuits: once a collection holds the id and has been updated,
			// later collections are not searched, and only an id found in none of them is added.
			bool isNew = CheckIfNewQuest(updatedQuest, activeQuests);
			isNew = isNew && CheckIfNewQuest(updatedQuest, achievementsQuests);
			isNew = isNew && CheckIfNewQuest(updatedQuest, activeChainQuests);
			isNew = isNew && CheckIfNewQuest(updatedQuest, activeTriggers);

			if (isNew)
			{
				AddNewQuest(updatedQuest);
			}

		}

		private bool CheckIfNewQuest(ActiveQuest updatedQuest, Dictionary<string, ActiveQuestVO> existingQuest)
		{
			ActiveQuestVO activeQuestVo = null;
			if (existingQuest.TryGetValue(updatedQuest.id, out activeQuestVo))
			{
				activeQuestVo.UpdateActive(updatedQuest);
				// Completion is rechecked on every update, so CompleteQuestNotify can be reached
				// repeatedly for a quest that stays complete.
				if (activeQuestVo.IsComplete())
				{
					CompleteQuestNotify(activeQuestVo);
				}

				return false;
			}

			return true;
		}

		private bool CheckIfNewQuest(ActiveQuest updatedQuest, List<ActiveQuestVO> existingQuest)
		{
			for (int i = 0; i < existingQuest.Count; i++)
			{
				if (updatedQuest.id == existingQuest[i].Id)
				{
					ActiveQuestVO activeQuestVO = existingQuest[i];
					activeQuestVO.UpdateActive(updatedQuest);
					if (activeQuestVO.IsComplete())
					{
						CompleteQuestNotify(activeQuestVO);
					}


					return false;
				}
			}
			return true;
		}

		private void CompleteQuestNotify(ActiveQuestVO quest)
		{
			// This check is separate from the if/else chain below, so an id holding chain plus
			// another marker fires onChainCompleted and also that category's handling.
			if (quest.Id.Contains(CHAIN_QUEST))
			{
				onChainCompleted.Dispatch(quest);
			}
			if (quest.Id.Contains(ACHIEVEMENT))
			{
				onAchievementCompleted.Dispatch(quest);
			}
			else if (quest.Id.Contains(NORMAL_QUEST) && !quest.hasNotifiedCompletion)
			{
				// The flag makes the signal and popup fire once per normal quest, even though
				// later updates that find it complete call here again.
				quest.hasNotifiedCompletion = true;
				onQuestCompleted.Dispatch(quest);
				UiManager.Show(UiElementNames.QUEST_COMPLETE_NOTIFICATION_POPUP);
			}
			else if (quest.Id.StartsWith(TRIGGER))
			{
				// Complete triggers are sent to the server at once instead of waiting for the
				// player.
				FinishQuest(quest);
			}
		}

		private void AddNewQuest(ActiveQuest newQuest)
		{
			QuestBalancingData balData = GetBalancingDataByID(newQuest.id);
			// Ids missing from the balancing data are logged and dropped, so they never appear in
			// any collection.
			if (balData == null)
			{
				LoggerUtil.LogError(LoggerTags.HUD, "Non existing quest '" + newQuest.id + "' received from server! Client will ignore this.");
				return;
			}
			ActiveQuestVO quest = new ActiveQuestVO(newQuest, balData);

			// This is not part of the else chain: an id containing both chain and quest is added
			// to activeChainQuests and activeQuests as the same instance, so an update through
			// either list updates both.
			if (newQuest.id.Contains(CHAIN_QUEST))
			{
				activeChainQuests.Add(quest);
			}
			if (newQuest.id.Contains(ACHIEVEMENT))
			{
				achievementsQuests.Add(quest);
			}
			else if (newQuest.id.Contains(NORMAL_QUEST))
			{
				activeQuests.Add(quest);
			}
			else if (newQuest.id.StartsWith(TRIGGER))
			{
				// A trigger that arrives already complete is finished at once and never stored in
				// activeTriggers. An id that matches no category is built but kept nowhere.
				if (quest.IsComplete())
				{
					FinishQuest(quest);
				}
				else
				{
					activeTriggers.Add(quest.Id, quest);
				}
			}
		}

		public ActiveQuestVO GetCurrentActiveQuest()
		{
			if (activeQuests.Count > 0)
			{
				return activeQuests[0];
			}

			return null;
		}

		public ActiveQuestVO GetFirstCompletedQuest()
		{
			for(int i = 0; i < activeQuests.Count; i++)
			{
				if(activeQuests[i].IsComplete())
				{
					return activeQuests[i];
				}
			}

			return null;
		}

		public List<ActiveQuestVO> GetCurrentActiveQuests()
		{
			// Returns the internal list itself, so callers see later updates and removals.
			return activeQuests;
		}

		public ActiveQuestVO GetCurrentChain()
		{
			if (activeChainQuests.Count > 0)
			{
				return activeChainQuests[0];
			}

			return null;
		}

		public bool IsChainQuest(ActiveQuestVO questVo)
		{
			return activeChainQuests.Contains(questVo);
		}

		/// <summary>
		/// The filter is a substring test on the id; the default empty string matches every
		/// achievement, so all of them are returned in a new list.
		/// </summary>
		public List<ActiveQuestVO> GetCurrentAchievements(string collectorsId = "")
		{
			List<ActiveQuestVO> currentAchievementQuests = new List<ActiveQuestVO>();

			for (int i = 0; i < achievementsQuests.Count; i++)
			{
				ActiveQuestVO currentQuest = achievementsQuests[i];
				if (currentQuest.Id.Contains(collectorsId))
				{
					currentAchievementQuests.Add(currentQuest);
				}
			}

			return currentAchievementQuests;
		}

		public List<ActiveQuestVO> GetAllCompletedAchievements()
		{
			List<ActiveQuestVO> completedAchievements = new List<ActiveQuestVO>();
			for (int i = 0; i < achievementsQuests.Count; i++)
			{
				ActiveQuestVO currentQuest = achievementsQuests[i];
				if (currentQuest.IsComplete())
				{
					completedAchievements.Add(currentQuest);
				}
			}

			return completedAchievements;
		}

		public QuestBalancingData GetChainBalancingData(string chainId)
		{
			for (int i = 0; i < balancingDatas.Count; i++)
			{
				// Returns the first entry whose chain_id equals chainId, or null.
				if (chainId.Equals(balancingDatas[i].chain_id)) return balancingDatas[i];
			}
			return null;
		}

		private QuestBalancingData GetBalancingDataByID(string id)
		{
			for (int i = 0; i < balancingDatas.Count; i++)
			{
				if (balancingDatas[i].id == id)
				{
					return balancingDatas[i];
				}
			}
			return null;
		}

		public string[] CurrentActiveTriggers()
		{
			return activeTriggers.Keys.ToArray();
		}

		public bool IsTriggerActive(string triggerId)
		{
			return activeTriggers.ContainsKey(triggerId);
		}

		public void TrackEvent(string eventstring)
		{
		}

		public void FinishQuest(ActiveQuestVO quest)
		{
			// Only one finish request may be in flight; later quests are queued and sent together
			// when OnQuestFinished runs.
			if (isWaitingForQuestFinishing)
			{
				questsToFinish.Add(quest);
				return;
			}

			isWaitingForQuestFinishing = true;
			FinishQuestPreServer.Dispatch( new List<string> { quest.Id } );

			// Finishing this one id also sets the gacha tutorial preference locally, right after
			// dispatch and before the server answers.
			if (quest.Id == "quest.tutorial.step.2")
			{
				var accountPreferences = Things.Get<IAccountPreferenceModel>();
				accountPreferences.SetBool(EPreferenceKey.IsGachaTutorialDone, true);
			}
		}

		public void FinishMultipleQuests(List<ActiveQuestVO> completedQuests)
		{
			if (isWaitingForQuestFinishing)
			{
				questsToFinish.AddRange(completedQuests);
				return;
			}

			// Ids are copied into a new list, so the caller may clear completedQuests afterwards;
			// OnQuestFinished clears questsToFinish right after this call.
			var finishedQuestIds = new List<string>(completedQuests.Count);

			for (int j = 0; j < completedQuests.Count; j++)
			{
				finishedQuestIds.Add(completedQuests[j].Id);
			}

			isWaitingForQuestFinishing = true;
			FinishQuestPreServer.Dispatch(finishedQuestIds);
		}

		/// <summary>
		/// Clears only normal quests, chains and triggers; achievements, the finish queue and the
		/// waiting flag keep their state.
		/// </summary>
		public void Reset()
		{
			activeQuests.Clear();
			activeChainQuests.Clear();
			activeTriggers.Clear();
		}

		private void OnQuestFinished(ObtainedProducts obtainedProducts, List<string> questIds)
		{
			// Cleared first so that the queued batch at the end is sent instead of queued again.
			isWaitingForQuestFinishing = false;
			bool hasQuestReward = false;
			for (int i = 0; i < questIds.Count; i++)
			{
				var id = questIds[i];
				if (id.Contains(NORMAL_QUEST) || id.Contains(CHAIN_QUEST))
				{
					// Repeatable entries stay; non-repeatable ones with this id are removed, one
					// from activeQuests and every match from activeChainQuests.
					RemoveQuest(id);
					activeChainQuests.RemoveAll(q => !q.IsRepeatable && q.Id.Equals(id));
					hasQuestReward = true;
				}

				if (id.Contains(ACHIEVEMENT))
				{
					RemoveAchievement(id);
					onAchievementFinished.Dispatch(id);
				}

				if (id.StartsWith(TRIGGER))
				{
					activeTriggers.Remove(id);
					onTriggerCompleted.Dispatch(id);
				}
			}


			// The reward view is shown only when a normal or chain quest was among the finished
			// ids; achievements and triggers finish without it.
			if (hasQuestReward)
			{
				RewardViewVO rewardVo = ParseRewardHelper.Parse(obtainedProducts.obtainedProducts);
				RewardController.ShowReward(rewardVo);
			}

			if (questsToFinish.Count > 0)
			{
				// Example: two quests queued during a request are sent here as one list, and the
				// flag set inside makes any further finishes queue again.
				FinishMultipleQuests(questsToFinish);
				questsToFinish.Clear();
			}
		}

		private void RemoveQuest(string questId)
		{
			// Scans from the end and stops after the first non-repeatable match, so at most one
			// entry is removed per call.
			for (int i = activeQuests.Count - 1; i >= 0; i--)
			{
				if (!activeQuests[i].IsRepeatable && activeQuests[i].Id.Equals(questId))
				{
					activeQuests.RemoveAt(i);
					break;
				}
			}
		}

		private void RemoveAchievement(string achievementId)
		{
			for (int i = achievementsQuests.Count - 1; i >= 0; i--)
			{
				if (!achievementsQuests[i].IsRepeatable && achievementsQuests[i].Id.Equals(achievementId))
				{
					achievementsQuests.RemoveAt(i);
					break;
				}
			}
		}

		/// <summary>
		/// Collects the non-quest completion conditions of questId and of its quest prerequisites,
		/// stopping at the current active quest. The stack is filled from questId outward, so the
		/// deepest prerequisite's conditions are popped first. Example: with A active, B requiring
		/// A and C requiring B, asking for C pushes C's conditions, then B's, then A's, and popping
		/// yields A's first.
		/// </summary>
		public Stack<QuestBalancingCondition> GetDependingQuestConditionsUntil(string questId)
		{
			Stack<QuestBalancingData> pStack = new Stack<QuestBalancingData>();
			Stack<QuestBalancingCondition> dependencyStack = new Stack<QuestBalancingCondition>();

			AddDependingQuests(questId, pStack, dependencyStack);

			return dependencyStack;
		}


		private void AddDependingQuests(string questId, Stack<QuestBalancingData> preQuests, Stack<QuestBalancingCondition> dependecyConditions)
		{
			QuestBalancingData questBal = GetBalancingDataByID(questId);
			if (questBal == null)
			{
				//If we don't have any dependencies it's ok to fail.
				return;
			}
			// A quest already visited ends this branch, so looping preconditions cannot recurse
			// forever.
			if (preQuests.Contains(questBal))
			{
				string failString = PrintDependencyChain(preQuests);
				return;
			}

			PushQuestAndConditions(questBal, preQuests, dependecyConditions);

			// The walk stops at the current active quest; with none active it follows the whole
			// chain.
			if (questId == GetCurrentActiveQuest()?.Id)
			{
				return;
			}

			// A quest without preconditions ends the walk. Only the first precondition group is
			// followed, and within it only conditions that name a quest.
			if (questBal.preConditions == null || questBal.preConditions.Count < 1)
			{
				return;
			}

			for (int i = 0; i < questBal.preConditions[0].Count; i++)
			{
				QuestBalancingCondition preCond = (questBal.preConditions[0])[i];
				if (preCond.IsQuestCondition)
				{
					AddDependingQuests(preCond.expression, preQuests, dependecyConditions);
				}
			}

		}

		private void PushQuestAndConditions(QuestBalancingData questBal, Stack<QuestBalancingData> preQuests, Stack<QuestBalancingCondition> dependecyConditions)
		{
			preQuests.Push(questBal);
			// Only the first completion group is read, and conditions naming another quest are
			// left out, so the stack holds only non-quest conditions.
			for (int j = 0; j < questBal.completionConditions[0].Count; j++)
			{
				QuestBalancingCondition conditionBalancingData = (questBal.completionConditions[0])[j];

				if (!conditionBalancingData.IsQuestCondition)
				{
					dependecyConditions.Push(conditionBalancingData);
				}
			}
		}

		#region debug_stuff
		/// <summary>
		/// Joins the ids with arrows in enumeration order; for a Stack this runs from the most
		/// recently pushed entry down to the first.
		/// </summary>
		public static string PrintDependencyChain(IEnumerable<QuestBalancingData> dependencies)
		{
			QuestBalancingData[] dependencyArray = dependencies.ToArray();
			StringBuilder sb = new StringBuilder();

			for (int i = 0; i < dependencyArray.Length; i++)
			{
				var data = dependencyArray[i];
				sb.Append(data.id);
				if (i < dependencyArray.Length - 1)
				{
					sb.Append(" -> ");
				}
			}

			return sb.ToString();
		}

		public static string PrintDependencyChain(IEnumerable<QuestBalancingCondition> dependencies)
		{
			QuestBalancingCondition[] dependencyArray = dependencies.ToArray();
			StringBuilder sb = new StringBuilder();

			for (int i = 0; i < dependencyArray.Length; i++)
			{
				var data = dependencyArray[i];
				sb.Append(data.ToString());
				if (i < dependencyArray.Length - 1)
				{
					sb.Append(" -> ");
				}
			}

			return sb.ToString();
		}
		#endregion debug_stuff

		#endregion Quest Handling

	}
}
