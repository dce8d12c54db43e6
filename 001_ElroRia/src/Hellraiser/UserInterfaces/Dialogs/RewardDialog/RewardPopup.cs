/*
 * Plays a queue of reward cards one after another, then closes. InitPopupView gathers widgets and
 * models, records the background's resting position and starts Animate. Animate walks the
 * RewardViewVO in a fixed order: currencies, energy, equipment, actors, then player XP. For each
 * entry a Render method fills one of three content roots and yields DisplaySequence, which slides
 * the card up, waits, slides it out and resets it. The confirm button calls ShowNextPrize, which
 * shortens the current card through the shared elapsedTime and localTween fields.
 */
using System.Collections;
using System.Collections.Generic;
using Core.Localization;
using DG.Tweening;
using DG.Tweening.Core;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Common;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Equipment;
using ElroRia.Hellraiser.Gacha.Models;
using ElroRia.Hellraiser.Helpers.Factories;
using ElroRia.Hellraiser.RewardSystem.VOs;
using ElroRia.Hellraiser.UserInterfaces.Common;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.RockyCore.UserInterfaces.VOs;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using ElroRia.Hellraiser.Net.Generated;
using Sources.ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterEquipment;
using TMPro;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.RewardDialog
{
    public class RewardPopup : BaseConfirmationPopup<RewardPopupVO>
    {
        /// <summary>
        /// Seconds each card stays in place between sliding in and sliding out, as measured by
        /// Wait.
        /// </summary>
        private const float TIME_TO_DISPLAY = 3;
        
        [Header("Texts")]
        [SerializeField] private TextMeshProUGUI rewardAmountTxt;
        [SerializeField] private GameObject rewardAmountBackground;

        [Header("Buttons")]
        [SerializeField] private Button confirmButton;

        [Header("Simple")]
        [SerializeField] private GameObject simpleContentRoot;
        [SerializeField] private AsyncImageLoader simpleicon;    

        [Header("Character / Gacha Ticket")]
        [SerializeField] private GameObject complexContentRoot;
        [FormerlySerializedAs("complexicon")]
        [SerializeField] private AsyncImageLoader complexIcon;
        [SerializeField] private TextMeshProUGUI complexLabelTxt;
        [SerializeField] private TextMeshProUGUI complexStarsLabelTxt;
        [SerializeField] private GameObject background;
        
        [Header("Equipment")]
        [SerializeField] private GameObject relicContentRoot;
        [SerializeField] private TextMeshProUGUI relicPrefixTxt;
        [SerializeField] private TextMeshProUGUI relicNameTxt;
        private EquipmentIconComponent equipmentIcon;
        private EquipmentAbilityDetailsWidget equipmentAbilityDetails;
        
        public GachaItemModel GachaItemModel { get; set; }

        public EquipmentBalancingModel EquipmentBalancingModel;

        /// <summary>
        /// Seconds already spent in Wait for the current card. ShowNextPrize sets it to
        /// TIME_TO_DISPLAY to end the wait early, and Wait puts it back to zero.
        /// </summary>
        private float elapsedTime;
        private Vector2 initialPosition;
        /// <summary>
        /// Non-null while a slide is running. AnimateIn and AnimateOut poll it, and it is cleared
        /// by OnTweenComplete, ShowNextPrize or Reset.
        /// </summary>
        private Tweener localTween;
        private HeaderWidget header;
        
        /// <summary>
        /// The header starts with an empty title. The ability details widget is initialised once
        /// here and then refilled per card through SetBaseStats and SetAbilityStats.
        /// </summary>
        public override void InitPopupView()
        {
            header = GetWidgetInstance<HeaderWidget>();
            header.Initialize(string.Empty, null, null, null);
            
            GachaItemModel = Things.Get<GachaItemModel>();
            EquipmentBalancingModel = Things.Get<EquipmentBalancingModel>();
            equipmentIcon = GetWidgetInstance<EquipmentIconComponent>();
            equipmentAbilityDetails = GetWidgetInstance<EquipmentAbilityDetailsWidget>();
            equipmentAbilityDetails.Init();
            
            confirmButton.onClick.AddListener(ShowNextPrize);
            // The resting position must be read before Animate starts, because the coroutine runs
            // up to its first yield inside StartCoroutine and its Reset moves the background to y
            // -1400.
            initialPosition = new Vector2(background.transform.localPosition.x, background.transform.localPosition.y);
            StartCoroutine(Animate());
        }

        /// <summary>
        /// Each Render method yields only after all its entries finish, so categories never
        /// overlap. Close runs after the last category, with no card shown if the VO holds no
        /// rewards.
        /// </summary>
        private IEnumerator Animate()
        {
            RewardViewVO rewardViewVO = Properties.RewardViewVo;

            Reset();

            yield return RenderCurrency(rewardViewVO);
            yield return RenderEnergy(rewardViewVO);
            yield return RenderEquipments(rewardViewVO);
            yield return RenderActors(rewardViewVO);
            yield return RenderPlayerXP(rewardViewVO);

            Close();
        }

        /// <summary>
        /// Restores the starting state for the next card: the header is shown with no title, the
        /// amount background is shown, the background is parked 1400 units below, and every content
        /// root is hidden. Each Render method therefore only switches on what it needs.
        /// </summary>
        private void Reset()
        {
            header.gameObject.SetActive(true);
            header.UpdateTitle(string.Empty);

            // Killing the tween here stops a running slide from moving the background after it has
            // been repositioned.
            if (localTween != null)
            {
                localTween.Kill();
                localTween = null;
            }
            
            rewardAmountBackground.gameObject.SetActive(true);
            background.transform.localPosition = new Vector3(initialPosition.x, -1400, 0);
            simpleContentRoot.SetActive(false);
            complexContentRoot.SetActive(false);
            relicContentRoot.SetActive(false);
        }

        /// <summary>
        /// Runs one card's lifetime, and every Render loop yields it once per entry. Unless the
        /// button is pressed, each card takes TIME_TO_DISPLAY plus two one-second slides.
        /// </summary>
        private IEnumerator DisplaySequence()
        {
            yield return AnimateIn();
            yield return Wait();
            yield return AnimateOut();
            
            Reset();
        }
        
        /// <summary>
        /// Counts frame time instead of using a fixed delay, so ShowNextPrize can end the wait by
        /// raising elapsedTime. At 60 frames per second it lasts about 180 frames.
        /// </summary>
        private IEnumerator Wait()
        {
            while (elapsedTime < TIME_TO_DISPLAY)
            {
                elapsedTime += Time.deltaTime;
                yield return new WaitForEndOfFrame();
            }
            elapsedTime = 0;
        }
        
        private IEnumerator AnimateIn()
        {
            localTween = background.transform
                .DOLocalMoveY(initialPosition.y, 1f)
                .SetEase(Ease.OutExpo)
                .OnComplete(OnTweenComplete);
            
            // DOTween's Kill does not run OnComplete by default, so this loop relies on
            // ShowNextPrize nulling the field when it kills the tween.
            while (localTween != null)
            {
                yield return new WaitForEndOfFrame();
            }
        }
        
        private IEnumerator AnimateOut()
        {
            // The card leaves upward to 1400 above the resting y, mirroring the 1400-below start
            // that Reset sets.
            localTween = background.transform
                .DOLocalMoveY(initialPosition.y + 1400, 1f)
                .SetEase(Ease.OutExpo)
                .OnComplete(OnTweenComplete);
            
            while (localTween != null)
            {
                yield return new WaitForEndOfFrame();
            }
        }

        private void OnTweenComplete()
        {
            localTween = null;
        }

        private IEnumerator RenderActors(RewardViewVO rewardViewVo)
        {
            // Actors carry no amount, so each is shown as 1, with its star count filled into the
            // "{stars}" placeholder of the localized text.
            for (int i = 0; i < rewardViewVo.actors.Count; i++)
            {
                complexContentRoot.SetActive(true);
                header.UpdateTitle(Localize.Text("rewardDialog_title_character"));
                
                ActorDataModel ActorDataModel = rewardViewVo.actors[i];

                string assetName = ResourcePathGenerator.GetCharIcon(ActorDataModel);
                string abName = "character_icons";
                complexIcon.Load(assetName, abName);

                complexLabelTxt.text = Localize.Text(ActorDataModel.NameTextID);

                Hashtable p = new Hashtable();
                p.Add("{stars}", ActorDataModel.Stars);

                complexStarsLabelTxt.text = Localize.Text("rewardDialog_equipment_stars", p);
                rewardAmountTxt.text = Localize.Number(1);
                yield return DisplaySequence();
            }
        }

        private IEnumerator RenderEquipments(RewardViewVO rewardViewVo)
        {
            for (int i = 0; i < rewardViewVo.equipmentItems.Count; i++)
            {
                relicContentRoot.SetActive(true);
                // Equipment cards hide the header and the amount background, and Reset shows both
                // again before the next card.
                header.gameObject.SetActive(false);
                header.UpdateTitle(string.Empty);
                relicNameTxt.text = EquipmentItemVO.GetName(rewardViewVo.equipmentItems[i].CollectorsId);
                // The prefix comes from the balancing model for the whole item, while the name
                // comes from the item's CollectorsId.
                relicPrefixTxt.text = EquipmentBalancingModel.GetItemPrefix(rewardViewVo.equipmentItems[i]);

                equipmentIcon.Init(rewardViewVo.equipmentItems[i]);
                equipmentAbilityDetails.SetBaseStats(rewardViewVo.equipmentItems[i]);
                equipmentAbilityDetails.SetAbilityStats(rewardViewVo.equipmentItems[i]);

                rewardAmountBackground.gameObject.SetActive(false);
                rewardAmountTxt.text = string.Empty;
                yield return DisplaySequence();
            }
        }
        

        private IEnumerator RenderCurrency(RewardViewVO rewardViewVo)
        {
            foreach (KeyValuePair<int, int> currency in rewardViewVo.currency)
            {
                int currencyId = currency.Key;
                string assetName = ResourcePathGenerator.GetCurrencyIconName(currencyId);
                string abName = "gacha_item_icons";
                // Gacha currencies get the complex layout with scroll titles and the matching
                // gacha item's texts. All other currencies use the simple layout with a
                // currency-specific title.
                bool isStarCrystal = CashModel.IsGachaCurrency(currencyId);
                
                if (!isStarCrystal)
                {
                    string title = string.Empty;
                    // An amount of exactly 1 picks the singular key, and any other amount picks
                    // the plural one. A currency with no matching branch keeps an empty title. For
                    // example, one SC_PAID_TOKEN has no singular key and is shown untitled, while
                    // five of them get the token plural title.
                    if (currency.Value == 1)
                    {
                        if (currencyId == (int) CurrencyType.SC_CURR)
                        {
                            title = Localize.Text("rewardDialog_title_soft_currency_singular");
                        }
                        else if (currencyId == (int) CurrencyType.SC_HARD_1)
                        {
                            title = Localize.Text("rewardDialog_title_hard_currency_1_singular");
                        }
                        else if (currencyId == (int) CurrencyType.SC_HARD_2)
                        {
                            title = Localize.Text("rewardDialog_title_hard_currency_2_singular");
                        }
                        else if (currencyId == (int) CurrencyType.SC_ENV_RES)
                        {
                            title = Localize.Text("rewardDialog_title_omen_currency_21_singular");
                        }
                    }
                    else
                    {
                        if (currencyId == (int) CurrencyType.SC_CURR)
                        {
                            title = Localize.Text("rewardDialog_title_soft_currency_plural");
                        }
                        else if (currencyId == (int) CurrencyType.SC_HARD_1)
                        {
                            title = Localize.Text("rewardDialog_title_hard_currency_1_plural");
                        }
                        else if (currencyId == (int) CurrencyType.SC_HARD_2)
                        {
                            title = Localize.Text("rewardDialog_title_hard_currency_2_plural");
                        }                 
                        else if (currencyId == (int) CurrencyType.SC_ENV_RES)
                        {
                            title = Localize.Text("rewardDialog_title_omen_currency_21_plural");
                        }
                        else if (currencyId == (int)CurrencyType.SC_PAID_TOKEN   ||
                                 currencyId == (int)CurrencyType.SC_EQUIP_POINTS || 
                                 currencyId == (int)CurrencyType.SC_CRAND_XP     ||
                                 currencyId == (int)CurrencyType.SC_EQUIP_XP     ||
                                 currencyId == (int)CurrencyType.SC_CLNR_XP      ||
                                 currencyId == (int)CurrencyType.SC_FREE_TOKEN   ||
                                 currencyId == (int)CurrencyType.SC_ARENA_TOKEN)
                        {
                            title = Localize.Text("rewardDialog_title_token_plural");
                        }
                        else if (currencyId == (int) CurrencyType.SC_ENV_COND)
                        {
                            title = Localize.Text("rewardDialog_title_identify_plural");
                        }
                    }
                    
                    header.UpdateTitle(title);
                    simpleContentRoot.SetActive(true);
                    simpleicon.Load(assetName, abName);
                    rewardAmountTxt.text = Localize.Number(currency.Value);
                }
                else
                {
                    complexContentRoot.SetActive(true);
                    if (currency.Value == 1)
                    {
                        header.UpdateTitle(Localize.Text("rewardDialog_title_scrolls_singular"));
                    }
                    else
                    {
                        header.UpdateTitle(Localize.Text("rewardDialog_title_scrolls_plural"));
                    }
                    complexIcon.Load(assetName, abName);

                    // The first gacha item bound to this currency supplies the label and
                    // description. If none is found, both are blanked so text from an earlier card
                    // never shows.
                    GachaItemVO gachaItem = GachaItemModel.GetFirstGachaItemByCurrencyID(currencyId);
                    // The amount goes through the "{N}" placeholder of
                    // rewardDialog_amount_complex, whereas the simple currency layout shows the
                    // bare number.
                    rewardAmountTxt.text =
                        Localize.Text("rewardDialog_amount_complex", new Hashtable {{"{N}", Localize.Number(currency.Value)}});

                    if (gachaItem != null)
                    {
                        complexLabelTxt.text = GachaItemVO.TitleText(gachaItem.Id);
                        complexStarsLabelTxt.text = GachaItemVO.DescriptionText(gachaItem.Id);
                    }
                    else
                    {
                        complexLabelTxt.text = string.Empty;
                        complexStarsLabelTxt.text = string.Empty;
                    }
                }

                yield return DisplaySequence();
            }
        }

        private IEnumerator RenderEnergy(RewardViewVO rewardViewVo)
        {
            // Energy uses the simple layout, and its icon bundle name comes from
            // ResourcePathGenerator rather than a fixed string.
            foreach (KeyValuePair<EnergyType, int> energy in rewardViewVo.energy)
            {
                simpleContentRoot.SetActive(true);
                if (energy.Value == 1)
                {
                    header.UpdateTitle(Localize.Text("rewardDialog_title_adventureMode_energy_singular"));
                }
                else
                {
                    header.UpdateTitle(Localize.Text("rewardDialog_title_adventureMode_energy_plural"));
                }

                EnergyType energyType = energy.Key;
                var assetName = ResourcePathGenerator.GetEnergyIconName(energyType);
                var abName = ResourcePathGenerator.GetEnergyIconAB();
                simpleicon.Load(assetName, abName);

                // Although energy uses the simple layout, it formats its amount with the same
                // "{N}" key as the complex layout.
                rewardAmountTxt.text = Localize.Text("rewardDialog_amount_complex",
                    new Hashtable() {{"{N}", Localize.Number(energy.Value)}});

                yield return DisplaySequence();
            }
        }

        /// <summary>
        /// The XP card is shown only for positive XP. It sets no title, so the header keeps the
        /// empty title left by Reset.
        /// </summary>
        private IEnumerator RenderPlayerXP(RewardViewVO rewardViewVO)
        {
            if (rewardViewVO.PlayerXp > 0)
            {
                var assetName = ResourcePathGenerator.GetXPIconName();
                var abName = "gacha_item_icons";
                                
                simpleContentRoot.SetActive(true);
                simpleicon.Load(assetName, abName);

                rewardAmountTxt.text = Localize.Number(rewardViewVO.PlayerXp);
                yield return DisplaySequence();
            }
        }
        
        /// <summary>
        /// Pressing during AnimateIn stops the slide where it is. Because elapsedTime already
        /// equals TIME_TO_DISPLAY, Wait then exits at once and resets it, so the card goes straight
        /// to AnimateOut. Pressing during Wait ends the wait, and pressing during AnimateOut stops
        /// that slide so Reset snaps the background away.
        /// </summary>
        private void ShowNextPrize()
        {
            elapsedTime = TIME_TO_DISPLAY;
            
            if (localTween != null)
            {
                localTween.Kill();
                localTween = null;
            }
        }

        public override void Close()
        {
            // Stopping the coroutines first keeps Animate from moving on to another card once
            // closing has begun. Close is also the last step of Animate itself.
            StopAllCoroutines();
            confirmButton.onClick.RemoveListener(ShowNextPrize);

            // notify collection ended
            if (Properties.OnCloseCallback != null)
            {
                Properties.OnCloseCallback();
            }

            base.Close();
        }
    }
}
