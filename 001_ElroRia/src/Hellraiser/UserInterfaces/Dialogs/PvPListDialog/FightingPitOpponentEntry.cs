/*
 * Renders one opponent row in the fighting-pit list and keeps the data needed to start a fight
 * against that opponent. SetInfo stores the opponent's id, name and level, sets the beaten
 * animation and the attack button for one of three states, and fills the name and level labels.
 * UpdateTeam shows the opponent's heroes through a pool of icon widgets and keeps the team list.
 * OnStartCombat then hands the stored id, name, level and team to the callback given to SetInfo.
 * For the call to carry a team, UpdateTeam must have run first.
 */
namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.PvPListDialog
{
    using System;
    using System.Collections.Generic;

    using ElroRia.Hellraiser.Account.Models;
    using ElroRia.Hellraiser.Actors.Common.Controllers;
    using ElroRia.Hellraiser.Net.VOs;
    using ElroRia.Hellraiser.PvpRanking.Models;
    using ElroRia.Hellraiser.UserInterfaces.Dialogs.PvPListDialog.Components;
    using ElroRia.Hellraiser.UserInterfaces.Common.Components;
    using strange.extensions.mediation.impl;
    using UnityEngine;
    using UnityEngine.UI;
    using TMPro;

    public class FightingPitOpponentEntry : View
    {
        [SerializeField]
        private TextMeshProUGUI opponentName;
        [SerializeField]
        private TextMeshProUGUI defeatedOpponentName;
        [SerializeField]
        private TextMeshProUGUI opponentLevel;
        [SerializeField]
        private TextMeshProUGUI defeatedOpponentLevel;
        [SerializeField]
        private Button attackButton;

        [SerializeField]
        private TextMeshProUGUI opponentDefeated;
        [SerializeField]
        private GameObject DefeatedGameObject;

        [SerializeField]
        private Transform scrollListAnchor;
        [SerializeField]
        private GameObject heroIconPrefab;

        [SerializeField]
        private CustomAccordionElement accordianEffect;
       
        [SerializeField]
        private Animation BeatenAnimation;
        [SerializeField]
        private AnimationClip BeatenClip;

        /// <summary>
        /// Set by SetInfo and may be null, in which case OnStartCombat does nothing.
        /// </summary>
        private Action<UUID, string, int, List<ActorDataModel>> onStartCombatCallback;

        private UUID opponentId;
        private string opponentAccountName;
        private int opponentAccountLevel;
        /// <summary>
        /// Stays null until UpdateTeam runs, so a combat started before that passes a null team.
        /// </summary>
        private List<ActorDataModel> currenctTeam;

        /// <summary>
        /// Pool of icons, indexed in step with team positions; it only grows and never shrinks.
        /// </summary>
        private List<CharacterIconWidget> heroIcons = new List<CharacterIconWidget>();         

        public CustomAccordionElement AccordionElement
        {
            get { return this.accordianEffect; }
        }

        public void SetInfo(UUID accountId, string name, int level, int pvpRating, bool defeated, bool newdefeated, Action<UUID, string, int, List<ActorDataModel>> onStartCombatCallBack = null)
        {
            opponentId = accountId;
            opponentAccountName = name;
            opponentAccountLevel = level;
            
            // A fresh defeat outranks an earlier one, so the clip plays from its first frame at
            // normal speed and the beating is animated once.
            if (newdefeated)
            {
                BeatenAnimation[BeatenClip.name].normalizedTime = 0.0f;
                BeatenAnimation[BeatenClip.name].speed = 1.0f;
                BeatenAnimation.Play(BeatenClip.name);
                attackButton.gameObject.SetActive(false);
            }
            else if (defeated)
            {
                // A defeat that is already known shows the clip's last frame frozen (speed 0), so
                // the row looks beaten without replaying the animation.
                BeatenAnimation[BeatenClip.name].normalizedTime = 1.0f;
                BeatenAnimation[BeatenClip.name].speed = 0.0f;
                BeatenAnimation.Play(BeatenClip.name);
                attackButton.gameObject.SetActive(false);
            }
            else
            {
                // An opponent who is still unbeaten shows the clip's first frame frozen, and only
                // this branch leaves the attack button visible.
                BeatenAnimation[BeatenClip.name].normalizedTime = 0.0f;
                BeatenAnimation[BeatenClip.name].speed = 0.0f;
                BeatenAnimation.Play(BeatenClip.name);
                attackButton.gameObject.SetActive(true);
            }

            // The normal and the defeated name and level labels get the same values, so whichever
            // set the animation reveals already reads correctly.
            this.opponentName.text = this.defeatedOpponentName.text = name;
            // A level of -1 shows a division name instead of a number; any other value fills the
            // {RANK} placeholder, so level 12 gives the rank text with 12 in it.
            this.opponentLevel.text = this.defeatedOpponentLevel.text = (level == -1) ?    global::Core.Localization.Localize.Text("pvpRanking_Division_name_-1") : global::Core.Localization.Localize.Text("fighting_pit_dialog_enemy_rank", new System.Collections.Hashtable() { { "{RANK}", level } });
            this.onStartCombatCallback = onStartCombatCallBack;
            // Only the defeated flag decides this, so a row with newdefeated set and defeated
            // false stays expandable.
            this.accordianEffect.interactable = !defeated;
        }

        /// <summary>
        /// Icons are pooled by index, and new ones are instantiated only when the team is longer
        /// than the pool. Icons past team.Count are hidden. With isUpdate, each reused icon is
        /// reset before it is initialised again.
        /// </summary>
        public void UpdateTeam(List<ActorDataModel> team, bool isUpdate = true)
        {

            currenctTeam = team;

            for (int i = 0; i < team.Count; i++)
            {
                ActorDataModel charactorModel = team[i];

                CharacterIconWidget characterIcon;
                if (i < heroIcons.Count)
                {
                    characterIcon = this.heroIcons[i];
                }
                else
                {
                    GameObject characterIconGO = Instantiate(this.heroIconPrefab);
                    // Passing false to SetParent keeps the prefab's local position and scale under
                    // the anchor instead of preserving its world position.
                    characterIconGO.transform.SetParent(this.scrollListAnchor, false);
                    characterIcon = characterIconGO.GetComponent<CharacterIconWidget>();
                    this.heroIcons.Add(characterIcon);
                }

                // With isUpdate false, a reused icon is initialised again on top of its old
                // graphics and data.
                if (isUpdate)
                {
                    characterIcon.ResetGraphics();
                    characterIcon.ResetData();
                }
                characterIcon.Init(charactorModel);
                characterIcon.AddClickCallback(this.OnItemClick);
                characterIcon.gameObject.SetActive(true);
            }

            // Example: with 5 pooled icons and a team of 3, icons 3 and 4 are hidden, and they are
            // reused when a larger team arrives.
            for (int i = team.Count; i < heroIcons.Count; i++)
            {
                this.heroIcons[i].gameObject.SetActive(false);
            }
        }

        public void OnStartCombat()
        {
            if (this.onStartCombatCallback != null)
            {
                this.onStartCombatCallback(this.opponentId, this.opponentAccountName, this.opponentAccountLevel, this.currenctTeam);
            }
        }

        protected override void OnDestroy()
        {
            // Dropping the callback at destruction means the destroyed row no longer holds a
            // reference to the delegate's target.
            this.onStartCombatCallback = null;
        }

        private void OnItemClick(ActorDataModel actorDataModel, CharacterIconWidget icon)
        {
        }

    }
}
