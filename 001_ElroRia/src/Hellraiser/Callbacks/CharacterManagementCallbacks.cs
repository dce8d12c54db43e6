/*
 * Groups the signals for hero, fusion, chaos merge, evolution, gacha, equipment, formation and
 * sale outcomes into one object. Each field is created along with its instance, so listeners can
 * attach as soon as an instance exists. Most operations come as a pair: a success signal carrying
 * the affected model or value object, and a fail signal carrying only an int. Code that performs
 * an operation dispatches one signal of the pair to whatever listeners are attached, and a
 * listener added after a dispatch does not receive that earlier dispatch.
 */
using ElroRia.Hellraiser.Actors;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Equipment;
using ElroRia.Hellraiser.Equipment.VOs;
using strange.extensions.signal.impl;

namespace ElroRia.Hellraiser.Callbacks
{
	public class CharacterManagementCallbacks
	{
		/// <summary>
		/// The added and removed notifications have no fail counterpart, unlike most fields below,
		/// and pass the hero's data model itself.
		/// </summary>
		public Signal<ActorDataModel> OnHeroAddedCallback = new Signal<ActorDataModel>();
		public Signal<ActorDataModel> OnHeroRemovedCallback = new Signal<ActorDataModel>();

		public Signal<ChaosMergeDataModel> OnChaosMergeDataModelAddedCallback = new Signal<ChaosMergeDataModel>();
		public Signal<ChaosMergeDataModel> OnChaosMergeDataModelRemovedCallback = new Signal<ChaosMergeDataModel>();

		/// <summary>
		/// Listeners get both actor models and the int in this declared order; reordering the type
		/// arguments changes the signature of every listener subscribed here.
		/// </summary>
		public Signal<ActorDataModel, ActorDataModel, int> FusionSuccessCallback = new Signal<ActorDataModel, ActorDataModel, int>();
		public Signal<int> FusionFailCallback = new Signal<int>();

		public Signal<ChaosMergeDataModel> ChaosMergeSuccessCallback = new Signal<ChaosMergeDataModel>();
		public Signal<int> ChaosMergeFailCallback = new Signal<int>();
		public Signal<ActorDataModel, int> ChaosMergeCollectionSuccessCallback = new Signal<ActorDataModel, int>();
		public Signal<int> ChaosMergeCollectionFailCallback = new Signal<int>();

		public Signal<ActorDataModel, int> EvolutionSuccessCallback = new Signal<ActorDataModel, int>();
		public Signal<int> EvolutionFailCallback = new Signal<int>();

		public Signal<ActorDataModel, int> GachaSuccessCallback = new Signal<ActorDataModel, int>();
		public Signal<int> GachaFailCallback = new Signal<int>();

		/// <summary>
		/// Inventory, sale and formation successes carry no payload, so a listener has to read the
		/// resulting state some other way.
		/// </summary>
		public Signal GetHeroInventorySuccessCallback = new Signal();
		public Signal<int> GetHeroInventoryFailCallback = new Signal<int>();
		
		public Signal SellEquipmentSuccessCallback = new Signal();
		public Signal<int> SellEquipmentFailCallback = new Signal<int>();

		/// <summary>
		/// The swap success reports two items and an int, and its failure counterpart is named with
		/// Failure rather than Fail.
		/// </summary>
		public Signal<EquipmentItemVO, EquipmentItemVO, int> HeroSwapItemSuccessCallback = new Signal<EquipmentItemVO, EquipmentItemVO, int>();
		public Signal<int> HeroSwapItemFailureCallback = new Signal<int>();

		public Signal<EquipmentItemVO> OnAddEquipItemCallback = new Signal<EquipmentItemVO>();
		public Signal<EquipmentItemVO> OnRemoveEquipItemCallback = new Signal<EquipmentItemVO>();

		public Signal<EquipmentItemVO> HeroEquipItemSuccessCallback = new Signal<EquipmentItemVO>();
		public Signal<int> HeroEquipItemFailCallback = new Signal<int>();

		public Signal<EquipmentItemVO> HeroUnequipedItemSuccessCallback = new Signal<EquipmentItemVO>();
		public Signal<int> HeroUnequipedItemFailCallback = new Signal<int>();

		public Signal<ActorDataModel> HeroUpgradePointsAssignedSuccessCallback = new Signal<ActorDataModel>();
		public Signal<int> HeroUpgradePointsAssignedFailureCallback = new Signal<int>();

		/// <summary>
		/// Upgrade, rank-up and identify results each arrive as their own value-object type rather
		/// than as the bare item.
		/// </summary>
		public Signal<LevelUpEquipItemVO> UpgradeEquipmentSuccessCallback = new Signal<LevelUpEquipItemVO>();
		public Signal<int> UpgradeEquipmentFailCallback = new Signal<int>();

		public Signal<RankUpEquipItemVO> RankUpEquipmentSuccessCallback = new Signal<RankUpEquipItemVO>();
		public Signal<int> RankUpEquipmentFailCallback = new Signal<int>();
		
		public Signal<IdentifyEquipItemVO> IdentifyEquipmentSuccessCallback = new Signal<IdentifyEquipItemVO>();
		public Signal<int> IdentifyEquipmentFailCallback = new Signal<int>();
		
		public Signal UpdateFormationSuccessCallback = new Signal();
		public Signal<int> UpdateFormationFailCallback = new Signal<int>();
		
		public Signal SellHeroSuccessCallback = new Signal();
		public Signal<int> SellHeroFailureCallback = new Signal<int>();
	}
}
