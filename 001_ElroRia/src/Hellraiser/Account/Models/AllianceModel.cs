/*
 * Holds the client's view of the player's alliance: basic data, member list, role, membership
 * status, chat, and season rewards waiting to be claimed. It also holds balancing data pushed in
 * through the UpdateBalancing methods: roles, random-name keys, icon count, recommended count,
 * infamy thresholds and creation cost. Mutating methods raise public Action fields, and each one
 * is null-checked first, so having no listener is allowed. Permission and promotion checks read
 * the roles dictionary, so UpdateBalancingRoles must run before them. Reset returns the model to
 * an empty non-member state.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Balancing.VOs;
using ElroRia.Hellraiser.BalancingData.Models.Generated;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Core.Controllers;
using ElroRia.Hellraiser.Localization.Models;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.AllianceCommon;
using ElroRia.Hellraiser.Net.Generated.Alliance.AllianceSeasonRewardsAvailable;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.RockyCore.ProtobufNet.Utils;
using ElroRia.SimpleLogger;
using UnityEngine;
using Core.Localization;
using ProtoColor = ElroRia.Hellraiser.Net.Generated.ProtoColor;
using UUID = ElroRia.Hellraiser.Net.VOs.UUID;

namespace ElroRia.Hellraiser.Account.Models
{
	public class AllianceModel
	{
		public static bool ALWAYS_SHOW_ATLEAST_ONE_CLIENT_SUGGESTED_ALLIANCE_DEBUG = false;
		public static bool SHOW_ALLIANCE_ACTIVITY_SCORE_IN_UI_DEBUG = false;

		/// <summary>
		/// Keyed by role id. Each role's hierarchyId orders the roles for promotion and demotion,
		/// and canBeClientAltered marks the roles that promotion and demotion may target.
		/// </summary>
		private Dictionary<int, BalancingAllianceRole> allianceRoles;

		private List<string> balancingLocaNameKeys;
		private int balancingAllianceIconCount;
		private int _maxRecommdedAllianceCount;
		private int[] infamyThresholds;

		private CostVO createAllianceCost;

		public Action OnBasicDataSet;
		public Action OnBasicDataUpdated;
		public Action<AllianceMemberVO> OnMemberAdded;
		public Action<AllianceMemberVO> OnMemberRemoved;
		public Action OnMembersUpdated;
		public Action<AllianceMemberVO> OnMemberOnlineStatusChanged;
		public Action OnStatusChanged;
		public Action OnRoleChanged;
		public Action OnSeasonRewardsAvailableChanged;
		public int RoleID;
		private AllianceBasicDataVO basicData;
		private AccountDataModel AccountDataModel;
		private TimeCallbacks TimeCallbacks;

		/// <summary>
		/// Null means no rewards are waiting. SetAwaitingRewards writes it, and HasWaitingAwards
		/// and GetAwaitingSeasonRewards read it.
		/// </summary>
		private Response AwaitingSeasonRewards;
		private ChatModel chatModel;
		private IAccountPreferenceModel _preferences;

		public AllianceMemberStatus Status = AllianceMemberStatus.none;

		/// <summary>
		/// Basic data and the member list start empty rather than null, so the getters and loops
		/// work before any server data arrives.
		/// </summary>
		public AllianceModel(AccountDataModel accountModel)
		{
			AccountDataModel = accountModel;
			basicData = new AllianceBasicDataVO();
			MemberList = new List<AllianceMemberVO>();
			chatModel = new ChatModel(AccountDataModel);
		}

		public void UpdateBalancingRoles(Dictionary<int, BalancingAllianceRole> newRoles)
		{
			allianceRoles = newRoles;
		}

		public void UpdateBalancingRandomAllianceLocaKeys(List<string> pBalancingLocaKeys)
		{
			balancingLocaNameKeys = pBalancingLocaKeys;
		}

		public int BalancingAllianceIconCount { get { return balancingAllianceIconCount; } }

		public void UpdateBalancingAllianceIconCount(int pAllianceIconCount)
		{
			balancingAllianceIconCount = pAllianceIconCount;
		}

		public int BalancingRecommendedgAllianceCount { get { return _maxRecommdedAllianceCount; } }

		public void UpdateBalancingRecommendedAllianceCount(int pRecommendedAllianceCount)
		{
			_maxRecommdedAllianceCount = pRecommendedAllianceCount;
		}

		public int[] InfamyThresholds
		{
			get { return infamyThresholds; }
			private set { infamyThresholds = value; }
		}

		public void UpdateBalancingInfamyThresholds(int[] threshholds)
		{
			infamyThresholds = threshholds;
		}

		public CostVO CreateAllianceCost { get { return createAllianceCost; } }

		public void UpdateBalancingCreateAllianceCost(CostVO cost)
		{
			createAllianceCost = cost;
		}


		public AllianceBasicDataVO AllianceBasicData { get { return basicData; } }

		public string Tag { get { return basicData.Tag; } }

		public UUID DataBaseID { get { return basicData.DataBaseID; } }

		public string Name { get { return basicData.Name; } }

		public string Description { get { return basicData.Description; } }

		public int MinInfamy { get { return basicData.MinInfamy; } }

		public string Language { get { return basicData.Language; } }

		public AllianceAccessType AccessType { get { return basicData.AccessType; } }


		public int MemberCount { get { return basicData.MemberCount; } }
		public int MemberLimit { get { return basicData.MemberLimit; } }
		/// <summary>
		/// Counts by scanning the list on every read. Nothing is cached, so the count follows
		/// IsOnline changes at once.
		/// </summary>
		public int OnlineMemberCount
		{
			get
			{
				int count = 0;
				for (int i = 0; i < MemberList.Count; ++i)
				{
					if (MemberList[i].IsOnline) count++;
				}
				return count;
			}
		}

		public List<AllianceMemberVO> OnlineMembers()
		{
			var onlineMembers = new List<AllianceMemberVO>();
			for (int i = 0; i < MemberList.Count; ++i)
			{
				if (MemberList[i].IsOnline) onlineMembers.Add(MemberList[i]);
			}
			return onlineMembers;
		}

		/// <summary>
		/// Every entry with a matching id is updated. The event fires only when the flag actually
		/// changes, so repeating the same status raises nothing.
		/// </summary>
		public void UpdateMemberOnlineStatus(Net.Generated.UUID playerId, bool isOnline)
		{
			for (int i = 0; i < MemberList.Count; ++i)
			{
				var member = MemberList[i];
				if (UUID.AreEqual(member.PlayerId, playerId))
				{
					bool previousStatus = member.IsOnline;
					member.IsOnline = isOnline;

					if (member.IsOnline != previousStatus && OnMemberOnlineStatusChanged != null)
					{
						OnMemberOnlineStatusChanged.Invoke(member);
					}
				}
			}
		}

		public bool ApplicationResolved { get { return false; } }

		public bool IsKicked { get { return false; } }

		public List<AllianceMemberVO> MemberList { get; private set; }

		public ChatModel ChatModel { get { return chatModel; } }

		/// <summary>
		/// Only the basic-data and add/remove listeners are cleared. The other event fields stay
		/// attached, and UpdateStatus then raises OnStatusChanged. The member list is cleared in
		/// place, so other holders of the same list see it empty. RoleID and waiting rewards keep
		/// their values.
		/// </summary>
		public void Reset()
		{
			basicData = new AllianceBasicDataVO();
			MemberList.Clear();
			chatModel.Reset();

			OnBasicDataSet = null;
			OnBasicDataUpdated = null;
			OnMemberAdded = null;
			OnMemberRemoved = null;

			UpdateStatus(AllianceMemberStatus.none);
		}

		/// <summary>
		/// Unlike UpdateBasicData, this also sets the role and raises OnBasicDataSet instead of
		/// OnBasicDataUpdated.
		/// </summary>
		public void SetBasicData(AllianceBasicDataVO pBasicData, int pRoleID)
		{
			basicData = pBasicData;
			RoleID = pRoleID;

			if (OnBasicDataSet != null)
			{
				OnBasicDataSet();
			}
		}

		public void UpdateBasicData(AllianceBasicDataVO pData)
		{
			basicData = pData;

			if (OnBasicDataUpdated != null)
			{
				OnBasicDataUpdated();
			}
		}

		/// <summary>
		/// MemberCount is left as it is here. UpdateMemberList and RemoveMember set it from the
		/// list size.
		/// </summary>
		public void AddMember(AllianceMemberVO pData)
		{
			MemberList.Add(pData);

			if (OnMemberAdded != null)
			{
				OnMemberAdded(pData);
			}
		}

		/// <summary>
		/// Comparison for List.Sort. Online members come before offline ones. Among offline
		/// members, the later LastLoginTime sorts first. Two online members sort by ascending total
		/// points: for 120 against 80 it returns 40, so the 80-point member comes first.
		/// </summary>
		public static int SortMembersByOnlineStatus(AllianceMemberVO x, AllianceMemberVO y)
		{
			if (x.IsOnline && !y.IsOnline)
			{
				return -1;
			}
			else if (!x.IsOnline && y.IsOnline)
			{
				return 1;
			}
			else if (!x.IsOnline && !y.IsOnline)
			{
				if (y.LastLoginTime.Subtract(x.LastLoginTime).TotalSeconds > 0)
				{
					return 1;
				}

				if (y.LastLoginTime.Subtract(x.LastLoginTime).TotalSeconds < 0)
				{
					return -1;
				}

				return 0;
			}

			return x.AlliancePoints.TotalPoints - y.AlliancePoints.TotalPoints;
		}

		/// <summary>
		/// Replaces the list reference rather than copying into it, so code still holding the old
		/// MemberList keeps the old list.
		/// </summary>
		public void UpdateMemberList(List<AllianceMemberVO> pMembers)
		{
			MemberList = pMembers;
			basicData.MemberCount = MemberList.Count;

			if (OnMembersUpdated != null)
			{
				OnMembersUpdated();
			}
		}

		/// <summary>
		/// Returns the first entry whose id compares equal with ==, or null when none does.
		/// </summary>
		public AllianceMemberVO GetMember(UUID playerId)
		{
			for (int i = 0; i < MemberList.Count; ++i)
			{
				if (MemberList[i].PlayerId == playerId) return MemberList[i];
			}
			return null;
		}

		public void RemoveMember(UUID pId)
		{
			// The count is captured once. This works because the method returns right after
			// RemoveAt, so the shifted indices are never visited. Only the first match is removed.
			for (int i = MemberList.Count, j = 0; j < i; ++j)
			{
				AllianceMemberVO member = MemberList[j];

				if (member.PlayerId == pId)
				{
					MemberList.RemoveAt(j);
					basicData.MemberCount = MemberList.Count;

					if (OnMemberRemoved != null)
					{
						OnMemberRemoved(member);
					}
					return;
				}
			}
		}

		public void UpdateRole(int pRoleID)
		{
			RoleID = pRoleID;

			if (OnRoleChanged != null) 
			{
				OnRoleChanged();
			}
		}
				
		/// <summary>
		/// The preference model is fetched from the Things container on first use and then cached.
		/// </summary>
		private IAccountPreferenceModel Preferences
		{
			get
			{
				if (_preferences == null)
				{
					_preferences = Things.Get<IAccountPreferenceModel>();
				}
				return _preferences;
			}
		}

		/// <summary>
		/// The status is stored before OnStatusChanged fires. Becoming a member also sets the
		/// advisor-join-alliance preference once, and later calls find it already true and skip the
		/// write.
		/// </summary>
		public void UpdateStatus(AllianceMemberStatus pStatus)
		{
			Status = pStatus;

			if (pStatus == AllianceMemberStatus.member && Preferences.GetBool(EPreferenceKey.IsAdvisorJoinAlliance_Displayed, false) == false)
			{
				Preferences.SetBool(EPreferenceKey.IsAdvisorJoinAlliance_Displayed, true);
			}

			if (OnStatusChanged != null) OnStatusChanged();
		}

		/// <summary>
		/// Looks up the current RoleID. If the role is missing from the balancing roles, it logs an
		/// error and returns false. Otherwise it returns true only if one of the role's permission
		/// ids matches.
		/// </summary>
		public bool HasPermission(PermissionType permission)
		{
			if (allianceRoles.ContainsKey(RoleID))
			{
				BalancingAllianceRole role = allianceRoles[RoleID];
				for (int i = 0; i < role.permissions.Count; ++i)
				{
					if (role.permissions[i].id == permission)
					{
						return true;
					}
				}
			}
			else
			{
				LoggerUtil.LogError(LoggerTags.OTHER, "Role " + RoleID + " doesnt exist in the balancing data");
			}

			return false;
		}

		public bool CanBePromoted(int pCurrentRoleId)
		{
			return GetNextHigherRoleID(pCurrentRoleId) != -1;
		}

		public bool CanBeDemoted(int pCurrentRoleId)
		{
			return GetNextLowestRoleID(pCurrentRoleId) != -1;
		}

		/// <summary>
		/// Keeps the last qualifying role met while enumerating the dictionary: a higher
		/// hierarchyId and marked client-alterable. With a current hierarchy of 2 and alterable
		/// roles at 3 and 4, whichever is enumerated later is returned. It returns -1 when none
		/// qualifies. An id missing from the dictionary throws KeyNotFoundException.
		/// </summary>
		private int GetNextHigherRoleID(int pCurrentRoleId)
		{
			BalancingAllianceRole currentRole = allianceRoles[pCurrentRoleId];
			BalancingAllianceRole nextHigherUserRole = null;
			int currentHierarchyId = currentRole.hierarchyId;
			
			foreach (KeyValuePair<int, BalancingAllianceRole> theRole in allianceRoles)
			{
				if (theRole.Value.hierarchyId > currentHierarchyId && theRole.Value.canBeClientAltered)
				{
					nextHigherUserRole = theRole.Value;
				}
			}

			return nextHigherUserRole != null ? nextHigherUserRole.id : -1;
		}

		/// <summary>
		/// Mirrors GetNextHigherRoleID but looks for a lower hierarchyId. It returns -1 when
		/// nothing qualifies.
		/// </summary>
		private int GetNextLowestRoleID(int pCurrentRoleId)
		{
			BalancingAllianceRole currentRole = allianceRoles[pCurrentRoleId];
			BalancingAllianceRole nextLowestUserRole = null;
			int currentHierarchyId = currentRole.hierarchyId;
			
			foreach (KeyValuePair<int, BalancingAllianceRole> theRole in allianceRoles)
			{
				if (theRole.Value.hierarchyId < currentHierarchyId && theRole.Value.canBeClientAltered)
				{
					nextLowestUserRole = theRole.Value;
				}
			}
			
			return nextLowestUserRole != null ? nextLowestUserRole.id : -1;
		}

		/// <summary>
		/// Builds an open alliance with a fresh id, the current language, a 50-member limit and an
		/// empty tag. The name is picked at random from the balancing name keys, and the icon index
		/// is random in [0, icon count). The crest gets a white foreground and a random background.
		/// </summary>
		public AllianceBasicDataVO GetRandomAllianceData(LocaModel pLocaModel)
		{
			Net.Generated.AllianceCommon.AllianceBasicData allianceDataProto = new Net.Generated.AllianceCommon.AllianceBasicData
			{
				accessType = Net.Generated.AllianceCommon.AllianceAccessType.open,
				description = Localize.Text("default_open_alliance_description"),
				id = new Net.Generated.UUID(),
				language = pLocaModel.CurrentLanguage,
				memberCount = 0,
				memberLimit = 50,
				name = Localize.Text(balancingLocaNameKeys[UnityEngine.Random.Range(0, balancingLocaNameKeys.Count)]),
				tag = string.Empty,
				requiredInfamy = 0,
				crest = new Net.Generated.AllianceCrest
				{
					icon = UnityEngine.Random.Range(0, balancingAllianceIconCount),
					foregroundColor = ProtoHelper.ConvertColor(UnityEngine.Color.white),
					backgroundColor = RandomizeColor()
				}
			};
			AllianceBasicDataVO allianceData = AllianceBasicDataVO.FromServer(allianceDataProto, true);
			return allianceData;
		}

		private ProtoColor RandomizeColor()
		{
			// The integer Random.Range excludes its upper bound, so each channel falls in 0–255.
			// Alpha is fully opaque.
			return new ProtoColor
				   {
					   r = UnityEngine.Random.Range(0, 256),
					   g = UnityEngine.Random.Range(0, 256),
					   b = UnityEngine.Random.Range(0, 256),
					   a = 255
				   };
		}

		/// <summary>
		/// Passing null clears the waiting rewards. The event fires in either case.
		/// </summary>
		public void SetAwaitingRewards(Response pAwaitingSeasonRewards)
		{
			AwaitingSeasonRewards = pAwaitingSeasonRewards;
			if (OnSeasonRewardsAvailableChanged != null)
			{
				OnSeasonRewardsAvailableChanged.Invoke();
			}
		}

		public bool HasWaitingAwards()
		{
			return AwaitingSeasonRewards != null;
		}

		public Response GetAwaitingSeasonRewards()
		{
			return AwaitingSeasonRewards;
		}
	}
}
