/*
 * Builds the dialog for a PrimeDay offer taken from the view properties: it fills the title,
 * description, worth and repeat texts, lays out reward entry widgets for what each reward loot
 * gacha holds, and animates a progress bar from the old progress to the new one. Initialize
 * subscribes to the offer's tick, end and data-update events, and OnDestroy removes the same
 * handlers. A data update that arrives while the object is disabled is stored and replayed in
 * OnEnable. When the progress animation completes, the offer is asked to show its rewards through
 * the UI manager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using ElroRia.Framework.Generic;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.BalancingData.Models.Generated;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Common.Factories;
using ElroRia.Hellraiser.Gacha.Models;
using ElroRia.Hellraiser.Helpers.Extensions;
using ElroRia.Hellraiser.Localization.Components;
using ElroRia.Hellraiser.Localization.Helpers;
using ElroRia.Hellraiser.Localization.Models;
using ElroRia.Hellraiser.SpecialOffers;
using ElroRia.Hellraiser.Tracking.Enums;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CollectionMapDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ShopDialog;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.UserInterface.Widgets;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.SpecialOffers
{
	public class PrimeDayDialog : AViewController<PrimeDayDialogVO>
	{
		[Inject]
		public LocaModel LocaModel { get; set; }
		[Inject]
		public LootGatchaBalancingModel LootGatchaModel { get; set; }
		[Inject]
		public IconFactory IconFactory { get; set; }
		[Inject]
		public ActorsBalancingModel ActorsBalancingModel { get; set; }
		[Inject]
		public EquipmentBalancingModel EquipmentBalancingModel { get; set; }

		[SerializeField]
		private TextMeshProUGUI title;
		[SerializeField]
		private TextMeshProUGUI description;
		[SerializeField]
		private TextMeshProUGUI information;
		[SerializeField]
		private TimeTickerTextComponent offerEndsIn;
		[SerializeField]
		private TextMeshProUGUI worthTextField;
		[SerializeField]
		private IconCollection rewardViews;

		[SerializeField]
		[Header("Progress Bar")]
		private Slider progressBar;
		[SerializeField]
		private TextMeshProUGUI progressBarTxtField;
		/// <summary>
		/// Seconds for each fill tween: every full bar replayed and the final partial fill each
		/// take this long, after one delay of progressBarAnimationDelay.
		/// </summary>
		[SerializeField]
		private float progressBarAnimationDuration = 0.75f;
		[SerializeField]
		private float progressBarAnimationDelay = 0.5f;
		/// <summary>
		/// The running progress sequence. It is killed before a new one is built and again in
		/// OnDestroy, so only one sequence ever writes the slider.
		/// </summary>
		private Sequence progressBarAnimation;
		/// <summary>
		/// Set by OnDisable and cleared by OnEnable. OnDataUpdated reads it to choose between
		/// updating now and deferring.
		/// </summary>
		private bool isInBackground;
		/// <summary>
		/// Latest offer from a data update received while disabled. Each new update overwrites it,
		/// so only the last one is replayed.
		/// </summary>
		private PrimeDay dataToUpdateWithAfterBackground;
		/// <summary>
		/// Actor in the 3D preview. It stays null until CheckActors finds an actor, and while null
		/// a preview click does nothing.
		/// </summary>
		private ActorDataModel _showingActorDataModel;

		/// <summary>
		/// Subscribes first and then builds the UI. DisableAllRewards must run before SetRewards,
		/// because CheckActors fills the preview only while it is inactive. isInitialized is set
		/// last, so OnEnable cannot replay data onto a dialog that is not yet built.
		/// </summary>
		public override void Initialize()
		{
			PrimeDay offer = Properties.Offer;
			offer.OnTick += OnOfferTicked;
			offer.OnEnd += OnOfferEnded;
			offer.OnDataUpdate += OnDataUpdated;
			rewardViews.characterPreviewSpinComponent.OnClickCallback += OnClickCharPreview;

			// Shows the countdown at once instead of waiting for the first tick event. The cast
			// drops fractional seconds.
			OnOfferTicked(offer, (int)offer.RemainingTime);
			DisableAllRewards();
			SetTitleAndDescription(offer);
			SetWorthMoneyText(offer);
			SetProgressBar(offer);
			SetRepeatableText(offer);
			SetRewards(offer);
			base.isInitialized = true;
		}

		private void OnClickCharPreview()
		{
			if (_showingActorDataModel != null)
			{
				UiManager.Show(UiElementNames.CHARACTER_SIMPLE_DETAILS_POPUP, new CharacterSimpleDetailsPopupVO(_showingActorDataModel), this.rectTransform());
			}
		}

		public void OnEnable()
		{
			isInBackground = false;
			// The isInitialized check keeps a stored update from being applied before Initialize
			// has built the UI.
			if (isInitialized && dataToUpdateWithAfterBackground != null)
			{
				UpdateUI(dataToUpdateWithAfterBackground);
			}
		}

		public void OnDisable()
		{
			isInBackground = true;
		}

		private void DisableAllRewards()
		{
			if (rewardViews.iconAnchor != null)
			{
				rewardViews.iconAnchor.gameObject.SetActive(false);
			}
			if (rewardViews.characterPreview != null)
			{
				rewardViews.characterPreview.gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// Rebuilds every reward entry under iconAnchor, going through the rewards in list order.
		/// For each reward it checks gacha tickets, actors, energy, equipment, five fixed currency
		/// ids and family currencies, and each kind found adds its own entry. Only equipment
		/// entries are merged per lootGacha id. The others add one entry per reward, even when the
		/// id repeats.
		/// </summary>
		private void SetRewards(PrimeDay offer)
		{
			rewardViews.iconAnchor.DestroyAllChildren();
			rewardViews.iconAnchor.gameObject.SetActive(true);
			List<BalancingPrimeDayReward> rewardGachas = offer.RewardGachas;
			// Maps a lootGacha id to its equipment widget. The dictionary on the next line maps
			// the same id to how many rewards share that widget.
			Dictionary<int, PrimeDayRewardContainerWidget> dictionary = new Dictionary<int, PrimeDayRewardContainerWidget>();
			Dictionary<int, int> dictionary2 = new Dictionary<int, int>();
			for (int i = 0; i < rewardGachas.Count; i++)
			{
				BalancingPrimeDayReward balancingPrimeDayReward = rewardGachas[i];
				CheckGachaTickets(balancingPrimeDayReward);
				CheckActors(balancingPrimeDayReward);
				CheckEnergy(balancingPrimeDayReward);
				if (LootGatchaModel.ContainsEquipment(balancingPrimeDayReward.lootGacha))
				{
					int num = LootGatchaModel.FindEquipmentId(balancingPrimeDayReward.lootGacha);
					PrimeDayRewardContainerWidget primeDayRewardContainerWidget;
					// Repeated equipment ids raise the count on the existing widget. Three rewards
					// with the same lootGacha id give one widget showing 3. MyLoot below then
					// holds the last of them.
					if (dictionary.ContainsKey(balancingPrimeDayReward.lootGacha))
					{
						primeDayRewardContainerWidget = dictionary[balancingPrimeDayReward.lootGacha];
						dictionary2[balancingPrimeDayReward.lootGacha]++;
						primeDayRewardContainerWidget.SetAmount(global::Core.Localization.Localize.Number(dictionary2[balancingPrimeDayReward.lootGacha]));
					}
					else
					{
						GameObject original = UnityEngine.Object.Instantiate(rewardViews.rewardEntryPrefab);
						primeDayRewardContainerWidget = original.GetComponent<PrimeDayRewardContainerWidget>();
						original.transform.SetParent(rewardViews.iconAnchor, false);
						dictionary.Add(balancingPrimeDayReward.lootGacha, primeDayRewardContainerWidget);
						// If FindEquipmentId returns -1, the entry shows the gacha's star range
						// and a random-equipment icon. Otherwise it shows the specific item's
						// stars and icon.
						if (num == -1)
						{
							KeyValuePair<int, int> keyValuePair = LootGatchaModel.FindEquipmentRangeByLootGachaID(balancingPrimeDayReward.lootGacha);
							primeDayRewardContainerWidget.SetStarRange(keyValuePair);
							IconFactory.CreateRandomEquipmentIcon(primeDayRewardContainerWidget.IconAnchor, keyValuePair);
						}
						else
						{
							EquipmentItemBalancingModel balancingEquipmentByDefinitionId = EquipmentBalancingModel.GetBalancingEquipmentByDefinitionId(num);
							primeDayRewardContainerWidget.SetStar(balancingEquipmentByDefinitionId.stars);
							IconFactory.CreateEquipmentIconAsync(primeDayRewardContainerWidget.IconAnchor, balancingEquipmentByDefinitionId.collectorsId);
						}
						primeDayRewardContainerWidget.SetAmount(global::Core.Localization.Localize.Number(1.0));
						dictionary2.Add(balancingPrimeDayReward.lootGacha, 1);
					}
					primeDayRewardContainerWidget.MyLoot = balancingPrimeDayReward;
					primeDayRewardContainerWidget.OnClickCallback += ShowPopOver;
				}
				// These are the same fixed currency ids that ShowPopOver checks for its
				// descriptions.
				CheckNormalCurrency(balancingPrimeDayReward, 1);
				CheckNormalCurrency(balancingPrimeDayReward, 2);
				CheckNormalCurrency(balancingPrimeDayReward, 3);
				CheckNormalCurrency(balancingPrimeDayReward, 21);
				CheckNormalCurrency(balancingPrimeDayReward, 22);
				CheckFamilyCurrencies(balancingPrimeDayReward);
			}
		}

		/// <summary>
		/// The activeSelf check means only the first gacha that holds actors sets the preview, and
		/// only its first actor is shown. Later actor gachas are skipped. An empty id list leaves
		/// the preview hidden.
		/// </summary>
		private void CheckActors(BalancingPrimeDayReward gacha)
		{
			if (LootGatchaModel.ContainsActor(gacha.lootGacha) && !rewardViews.characterPreview.gameObject.activeSelf)
			{
				List<int> actorIDs = LootGatchaModel.GetActorIDs(gacha.lootGacha);
				if (actorIDs.Count > 0)
				{
					_showingActorDataModel = ActorsBalancingModel.GetBlueprint(actorIDs[0]);
					rewardViews.characterPreview.Set3DPreview(_showingActorDataModel);
					rewardViews.characterPreview.gameObject.SetActive(true);
				}
			}
		}

		private void CheckEnergy(BalancingPrimeDayReward gacha)
		{
			if (LootGatchaModel.ContainsEnergy(gacha.lootGacha))
			{
				KeyValuePair<int, int> keyValuePair = LootGatchaModel.FindAdventureModeEnergyRangeByLootGachaID(gacha.lootGacha);
				GameObject original = UnityEngine.Object.Instantiate(rewardViews.rewardEntryPrefab);
				PrimeDayRewardContainerWidget component = original.GetComponent<PrimeDayRewardContainerWidget>();
				// Energy is shown as a min–max range without stars, one new entry per reward.
				component.SetAmount(LootGatchaBalancingModel.LocalizeRangeWithoutStars(keyValuePair));
				IconFactory.CreateEnergyIcon(component.IconAnchor, true);
				original.transform.SetParent(rewardViews.iconAnchor, false);
				component.MyLoot = gacha;
				component.OnClickCallback += ShowPopOver;
			}
		}

		private void CheckFamilyCurrencies(BalancingPrimeDayReward reward)
		{
			for (int i = 0; i < CashModel.FamilyCurrencyIds.Count; i++)
			{
				if (LootGatchaModel.ContainsNormalCurrency(reward.lootGacha, CashModel.FamilyCurrencyIds[i]))
				{
					KeyValuePair<int, int> keyValuePair = LootGatchaModel.FindCurrencyRangeByLootGachaID(reward.lootGacha, CashModel.FamilyCurrencyIds[i]);
					GameObject original = UnityEngine.Object.Instantiate(rewardViews.rewardEntryPrefab);
					PrimeDayRewardContainerWidget component = original.GetComponent<PrimeDayRewardContainerWidget>();
					component.SetAmount(LootGatchaBalancingModel.LocalizeRangeWithoutStars(keyValuePair));
					IconFactory.CreateCurrencyIcon(component.IconAnchor, CashModel.FamilyCurrencyIds[i]);
					original.transform.SetParent(rewardViews.iconAnchor, false);
					component.MyLoot = reward;
					component.OnClickCallback += ShowPopOver;
					// Stops at the first match. A gacha holding several family currencies shows
					// only the first one in FamilyCurrencyIds order.
					break;
				}
			}
		}

		private void CheckGachaTickets(BalancingPrimeDayReward reward)
		{
			if (!LootGatchaModel.ContainsGachaTicket(reward.lootGacha))
			{
				return;
			}
			// The star range here is the actor star range, but the amount is an exact ticket
			// count, not a range. The icon is the ticket's own currency.
			KeyValuePair<int, int> keyValuePair = LootGatchaModel.FindGachaTicketActorStarRangeByLootGachaID(reward.lootGacha);
			int amount = LootGatchaModel.FindGachaTicketAmountByLootGachaID(reward.lootGacha);
			GameObject original = UnityEngine.Object.Instantiate(rewardViews.rewardEntryPrefab);
			PrimeDayRewardContainerWidget component = original.GetComponent<PrimeDayRewardContainerWidget>();
			component.SetAmount(global::Core.Localization.Localize.Number(amount));
			component.SetStarRange(keyValuePair);
			component.MyLoot = reward;
			component.OnClickCallback += ShowPopOver;
			IconFactory.CreateCurrencyIcon(component.IconAnchor, LootGatchaModel.GetGachaTicketCurrencyId(reward.lootGacha));
			original.transform.SetParent(rewardViews.iconAnchor, false);
		}

		private void CheckNormalCurrency(BalancingPrimeDayReward reward, int currencyId)
		{
			if (LootGatchaModel.ContainsNormalCurrency(reward.lootGacha, currencyId))
			{
				KeyValuePair<int, int> keyValuePair = LootGatchaModel.FindCurrencyRangeByLootGachaID(reward.lootGacha, currencyId);
				GameObject original = UnityEngine.Object.Instantiate(rewardViews.rewardEntryPrefab);
				PrimeDayRewardContainerWidget component = original.GetComponent<PrimeDayRewardContainerWidget>();
				component.SetAmount(LootGatchaBalancingModel.LocalizeRangeWithoutStars(keyValuePair));
				IconFactory.CreateCurrencyIcon(component.IconAnchor, currencyId);
				original.transform.SetParent(rewardViews.iconAnchor, false);
				component.MyLoot = reward;
				component.OnClickCallback += ShowPopOver;
			}
		}

		/// <summary>
		/// Moves the shared popover to the clicked entry's anchor position. Then each matching
		/// check calls ShowInfos in turn, in the order below, because the checks are independent
		/// ifs rather than an else-if chain.
		/// </summary>
		private void ShowPopOver(BalancingPrimeDayReward reward, Vector3 position)
		{
			RewardPopover widgetInstance = this.GetWidgetInstance<RewardPopover>();
			widgetInstance.transform.position = position;
			if (LootGatchaModel.ContainsGachaTicket(reward.lootGacha))
			{
				List<BalancingLootGachaContainer> allPossibleLootGatchaContainersByLootGachaID = LootGatchaModel.GetAllPossibleLootGatchaContainersByLootGachaID(reward.lootGacha);
				GachaItemModel thing = Things.Get<GachaItemModel>();
				// Uses the currency id of the first possible container to find the gacha item
				// whose description becomes the title.
				GachaItemVO firstGachaItemByCurrencyID = thing.GetFirstGachaItemByCurrencyID(allPossibleLootGatchaContainersByLootGachaID[0].currencyId);
				widgetInstance.ShowInfos(GachaItemVO.DescriptionText(firstGachaItemByCurrencyID.Id), global::Core.Localization.Localize.Text("gachaticket_popover_description"), null);
			}
			if (LootGatchaModel.ContainsEquipment(reward.lootGacha))
			{
				int num = LootGatchaModel.FindEquipmentId(reward.lootGacha);
				if (num == -1)
				{
					KeyValuePair<int, int> keyValuePair = LootGatchaModel.FindEquipmentRangeByLootGachaID(reward.lootGacha);
					string text = null;
					// Equal bounds mean a single star tier, so a range of (3,3) uses the plain
					// title. A range of (2,4) uses the stars key with {X}=2 and {Y}=4.
					if (keyValuePair.Key == keyValuePair.Value)
					{
						text = global::Core.Localization.Localize.Text("equipment_chest_popover_title");
					}
					else
					{
						string key = "equipment_chest_popover_title_stars";
						Hashtable hashtable = new Hashtable();
						hashtable.Add("{X}", keyValuePair.Key);
						hashtable.Add("{Y}", keyValuePair.Value);
						text = global::Core.Localization.Localize.Text(key, hashtable);
					}
					widgetInstance.ShowInfos(text, global::Core.Localization.Localize.Text("equipment_chest_popover_description"), null);
				}
				else
				{
					EquipmentItemBalancingModel balancingEquipmentByDefinitionId = EquipmentBalancingModel.GetBalancingEquipmentByDefinitionId(num);
					// Passes the balancing item itself in place of title and description text.
					widgetInstance.ShowInfos(null, null, balancingEquipmentByDefinitionId);
				}
			}
			if (LootGatchaModel.ContainsEnergy(reward.lootGacha))
			{
				widgetInstance.ShowInfos(null, global::Core.Localization.Localize.Text("energy_popover_description"), null);
			}
			if (LootGatchaModel.ContainsNormalCurrency(reward.lootGacha, 1))
			{
				widgetInstance.ShowInfos(null, global::Core.Localization.Localize.Text("softcurrency_popover_description"), null);
			}
			if (LootGatchaModel.ContainsNormalCurrency(reward.lootGacha, 2))
			{
				widgetInstance.ShowInfos(null, global::Core.Localization.Localize.Text("hardcurrency_popover_description"), null);
			}
			if (LootGatchaModel.ContainsNormalCurrency(reward.lootGacha, 21))
			{
				widgetInstance.ShowInfos(null, global::Core.Localization.Localize.Text("omen_popover_description"), null);
			}
			if (LootGatchaModel.ContainsNormalCurrency(reward.lootGacha, 3))
			{
				widgetInstance.ShowInfos(null, global::Core.Localization.Localize.Text("topaz_popover_description"), null);
			}
			if (LootGatchaModel.ContainsNormalCurrency(reward.lootGacha, 22))
			{
				widgetInstance.ShowInfos(null, global::Core.Localization.Localize.Text("crystalball_popover_description"), null);
			}
			if (LootGatchaModel.ContainsNormalCurrency(reward.lootGacha, 33))
			{
				widgetInstance.ShowInfos(null, global::Core.Localization.Localize.Text("FC_corrupted_popover_description"), null);
			}
			if (LootGatchaModel.ContainsNormalCurrency(reward.lootGacha, 35))
			{
				widgetInstance.ShowInfos(null, global::Core.Localization.Localize.Text("FC_demon_popover_description"), null);
			}
			if (LootGatchaModel.ContainsNormalCurrency(reward.lootGacha, 36))
			{
				widgetInstance.ShowInfos(null, global::Core.Localization.Localize.Text("FC_elemental_popover_description"), null);
			}
			if (LootGatchaModel.ContainsNormalCurrency(reward.lootGacha, 31))
			{
				widgetInstance.ShowInfos(null, global::Core.Localization.Localize.Text("FC_human_popover_description"), null);
			}
			if (LootGatchaModel.ContainsNormalCurrency(reward.lootGacha, 30))
			{
				widgetInstance.ShowInfos(null, global::Core.Localization.Localize.Text("FC_nature_popover_description"), null);
			}
			if (LootGatchaModel.ContainsNormalCurrency(reward.lootGacha, 34))
			{
				widgetInstance.ShowInfos(null, global::Core.Localization.Localize.Text("FC_undead_popover_description"), null);
			}
			if (LootGatchaModel.ContainsNormalCurrency(reward.lootGacha, 32))
			{
				widgetInstance.ShowInfos(null, global::Core.Localization.Localize.Text("FC_vampire_popover_description"), null);
			}
		}

		/// <summary>
		/// Localize.Text replaces each placeholder key with its hashtable value. {COLOR1} injects a
		/// rich-text color tag into the title string.
		/// </summary>
		private void SetTitleAndDescription(PrimeDay offer)
		{
			Hashtable hashtable = new Hashtable();
			hashtable.Add("{COLOR1}", "<color=#FFBF50FF>");
			hashtable.Add("{VALUE}", global::Core.Localization.Localize.Number(offer.PercentageBonus));
			title.text = global::Core.Localization.Localize.Text("primeDay_dialog_title", hashtable);
			hashtable = new Hashtable();
			hashtable.Add("{AMOUNT}", global::Core.Localization.Localize.Number(offer.RequiredHCAmount));
			description.text = global::Core.Localization.Localize.Text("primeDay_dialog_description", hashtable);
		}

		/// <summary>
		/// Example: RequiredHCAmount 100, old 40, fillCount 2, new 30. After the delay the bar goes
		/// 40→100, resets to 0, goes 0→100, resets to 0, then goes 0→30 and triggers the rewards.
		/// </summary>
		private void SetProgressBar(PrimeDay offer)
		{
			// wholeNumbers makes the slider round each tweened value to an integer.
			progressBar.wholeNumbers = true;
			progressBar.minValue = 0f;
			progressBar.maxValue = offer.RequiredHCAmount;
			// Returns the bar's starting value, its end value and how many fully filled bars to
			// replay before the end value.
			offer.ConsumeOldHC1Progress(out var oldValue, out var newValue, out var fillCount);
			progressBar.value = oldValue;
			if (progressBarAnimation != null)
			{
				progressBarAnimation.Kill();
			}
			progressBarAnimation = DOTween.Sequence();
			progressBarAnimation.AppendInterval(progressBarAnimationDelay);
			for (int i = 0; i < fillCount; i++)
			{
				// The getter reads the live slider value, so each tween starts where the previous
				// one left the bar. After a reset that is 0.
				progressBarAnimation.Append(DOTween.To(() => progressBar.value, delegate(float newVal)
				{
					progressBar.value = newVal;
				}, offer.RequiredHCAmount, progressBarAnimationDuration).OnComplete(delegate
				{
					progressBar.value = 0f;
				}));
			}
			// The final tween completes with AfterProgressBarAnimationFinished. A sequence that is
			// killed before finishing does not fire OnComplete, so the rewards are then not shown.
			progressBarAnimation.Append(DOTween.To(() => progressBar.value, delegate(float newVal)
			{
				progressBar.value = newVal;
			}, newValue, progressBarAnimationDuration).OnComplete(AfterProgressBarAnimationFinished));
			// The text shows the final ratio at once. Only the slider is animated.
			progressBarTxtField.text = LocalizeHelper.Ratio(offer.HCProgress, offer.RequiredHCAmount);
		}

		private void AfterProgressBarAnimationFinished()
		{
			Properties.Offer.ShowRewards(UiManager);
		}

		private void SetWorthMoneyText(PrimeDay offer)
		{
			float valueInUsersCurrency = LocaModel.GetValueInUsersCurrency(offer.TotalMoneyAmountInBaseCurrency);
			string currencyAmount;
			// If the converted value equals the base amount, it is formatted with en-US. Any other
			// value uses the device country code.
			if (valueInUsersCurrency == offer.TotalMoneyAmountInBaseCurrency)
			{
				currencyAmount = LocalizeHelper.GetCurrencyAmount("en-US", valueInUsersCurrency, 0);
			}
			else
			{
				currencyAmount = LocalizeHelper.GetCurrencyAmount(LocaModel.DeviceCountryCode, valueInUsersCurrency, 0);
			}
			Hashtable hashtable = new Hashtable();
			hashtable.Add("{AMOUNT}", currencyAmount);
			worthTextField.text = global::Core.Localization.Localize.Text("primeDay_label_worth", hashtable);
		}

		/// <summary>
		/// BuyLimit 3 with RemainingUsages 2 shows the plural key with {AMOUNT}=2. RemainingUsages
		/// 1 uses the "twice" key, and BuyLimit 1 or less uses the "once" key.
		/// </summary>
		private void SetRepeatableText(PrimeDay offer)
		{
			if (offer.BuyLimit > 1)
			{
				if (offer.RemainingUsages == 1)
				{
					information.text = global::Core.Localization.Localize.Text("primeDay_dialog_offer_twice");
					return;
				}
				Hashtable hashtable = new Hashtable();
				hashtable.Add("{AMOUNT}", global::Core.Localization.Localize.Number(offer.RemainingUsages));
				information.text = global::Core.Localization.Localize.Text("primeDay_dialog_offer_plural", hashtable);
			}
			else
			{
				information.text = global::Core.Localization.Localize.Text("primeDay_dialog_offer_once");
			}
		}

		/// <summary>
		/// Kills the sequence so no tween touches the slider after destruction, then removes the
		/// same three handlers Initialize added.
		/// </summary>
		protected override void OnDestroy()
		{
			if (progressBarAnimation != null)
			{
				progressBarAnimation.Kill();
				progressBarAnimation = null;
			}
			PrimeDay offer = Properties.Offer;
			offer.OnTick -= OnOfferTicked;
			offer.OnEnd -= OnOfferEnded;
			offer.OnDataUpdate -= OnDataUpdated;
			base.OnDestroy();
		}

		private void OnOfferTicked(ASpecialOffer offer, int remainingSeconds)
		{
			offerEndsIn.RemainingSeconds = remainingSeconds;
		}

		private void OnOfferEnded(ASpecialOffer offer)
		{
			Close();
		}

		/// <summary>
		/// While disabled, the update is only stored. OnEnable applies it later through UpdateUI.
		/// </summary>
		private void OnDataUpdated(ASpecialOffer obj)
		{
			PrimeDay primeDay = obj as PrimeDay;
			if (isInBackground)
			{
				dataToUpdateWithAfterBackground = primeDay;
			}
			else
			{
				UpdateUI(primeDay);
			}
		}

		/// <summary>
		/// Refreshes only the progress bar and repeat text. Rewards, title, description and worth
		/// keep the state Initialize gave them.
		/// </summary>
		private void UpdateUI(PrimeDay pd)
		{
			SetProgressBar(pd);
			SetRepeatableText(pd);
		}

		public void OnBuyClicked()
		{
			// Derives the shop tracking click source from the offer's PrimeDayId.
			int primeDayClickSource = TrackingShopClickSource.GetPrimeDayClickSource(Properties.Offer.PrimeDayId);
			UiManager.Show(UiElementNames.SHOP_DIALOG, new ShopDialogVO(primeDayClickSource), null);
		}
	}
}
