/*
 * Shows a team formation as character icons, one per slot, and reports clicks on them to the
 * dialog through a callback that carries the slot index. Init takes the formation, the callback
 * and the icon widgets, then resets every slot and fills the ones holding a hero. Afterwards the
 * dialog can clear the formation, remove one hero, highlight slots for a selected hero and move
 * the icons to the layout of a formation type.
 */
using System;
using System.Collections.Generic;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.Hellraiser.Combat.VOs;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.Strange.Extensions;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.TeamSelectionDialog
{
    public class TeamFormationView : Injectable
    {
        [SerializeField]
        private TeamManagementDialog teamRootView;

        [SerializeField]
        private Color availableSlotsColor;

        //Formation
        [SerializeField]
        private CharacterIconWidget[] formationIcons;

        [SerializeField]
        private FormationIconsPosition[] formationIconsPositions;

        private CharacterIconWidget selectedIcon;

        private FormationVO heroFromation;

        private Action<ActorDataModel, CharacterIconWidget, int> OnFormationIconClickedCallback;

        public TeamFormationView()
        { }

        /// <summary>
        /// The icon list given here replaces the serialized formationIcons array; its order defines
        /// slot indices, so icon i shows formation slot i.
        /// </summary>
        public void Init(FormationVO pFomation, Action<ActorDataModel, CharacterIconWidget, int> pOnFormationIconClickedCallback, List<CharacterIconWidget> iconWidgets)
        {
            heroFromation = pFomation;
            OnFormationIconClickedCallback = pOnFormationIconClickedCallback;
            formationIcons = iconWidgets.ToArray();
            InitFormationIcons();
        }

        private void InitFormationIcons()
        {
            ResetFormationSlots();
            // Each icon gets the click callback; inside, every formation slot j holding a hero is
            // written into formationIcons[j], so formationSize must not exceed the number of
            // icons.
            for (int i = 0; i < formationIcons.Length; i++)
            {
                CharacterIconWidget icon = formationIcons[i];
                icon.AddClickCallback(OnFormationIconClick);

                for (int j = 0; j < heroFromation.formationSize; j++)
                {
                    ActorDataModel hero = heroFromation.GetHero(j);
                    if (hero != null)
                    {
                        InitIconData(j, hero);
                    }
                }
            }
        }

        private void InitIconData(int slotID, ActorDataModel hero)
        {
            CharacterIconWidget icon = formationIcons[slotID];
            icon.Init(hero);
        }

        private void ResetFormationSlots()
        {
            for (int i = 0; i < formationIcons.Length; i++)
            {
                CharacterIconWidget icon = formationIcons[i];

                // Slot numbers passed to SetSlotInfo are one-based: icon 0 shows slot 1, and icon
                // 2 shows slot 3.
                icon.SetSlotInfo(i + 1, true);
                icon.ResetData();
            }
        }

        /// <summary>
        /// Returns the heroes from occupied slots in slot order, then resets every slot; with three
        /// icons and heroes only in slots 0 and 2, the list holds those two heroes.
        /// </summary>
        public List<ActorDataModel> ClearFormation()
        {
            List<ActorDataModel> res = new List<ActorDataModel>();
            for (int i = 0; i < formationIcons.Length; i++)
            {
                CharacterIconWidget icon = formationIcons[i];
                if (!IsSlotEmpty(i))
                {
                    res.Add(icon.ActorDataModel);
                }

                icon.SetSlotInfo(i + 1, true);
                icon.ResetData();
            }

            return res;
        }

        public void RemoveOne(ActorDataModel ActorDataModel)
        {
            for (int i = 0; i < formationIcons.Length; i++)
            {
                CharacterIconWidget icon = formationIcons[i];
                // Matches by reference, not by value, and stops at the first match, so only one
                // slot is reset.
                if (ReferenceEquals(icon.ActorDataModel, ActorDataModel))
                {
                    icon.SetSlotInfo(i + 1, true);
                    icon.ResetData();
                    break;
                }
            }
        }

        private bool IsSlotEmpty(int slotIndex)
        {
            return formationIcons[slotIndex].ActorDataModel == null;
        }

        private void OnFormationIconClick(ActorDataModel ActorDataModel, CharacterIconWidget newSelected)
        {
            // The slot index comes from the icon's position in formationIcons and is -1 if the
            // widget is not in the array.
            int slotIndex = Array.IndexOf(formationIcons, newSelected);
            OnFormationIconClickedCallback.Invoke(ActorDataModel, newSelected, slotIndex);
        }

        public void HighlightAllFormationIcons(bool show)
        {
            for (var i = 0; i < formationIcons.Length; i++)
            {
                var icon = formationIcons[i];
                icon.SetSelection(show);
                icon.SetSelectionFrameColor(availableSlotsColor);
            }
        }

        public void ShowDropAvailableIcon(ActorDataModel selectedActorDataModel)
        {
            // If the selected hero is already in the formation, or IsUniqueInFormation returns
            // true for it, every slot is highlighted; otherwise only icons whose hero has the same
            // CollectorID are selected.
            if (teamRootView.IsHeroInFormation(selectedActorDataModel)
                || teamRootView.IsUniqueInFormation(selectedActorDataModel))
            {
                HighlightAllFormationIcons(true);
            }
            else
            {
                for (int i = 0; i < formationIcons.Length; i++)
                {
                    CharacterIconWidget icon = formationIcons[i];
                    if (icon.ActorDataModel != null && icon.ActorDataModel.CollectorID == selectedActorDataModel.CollectorID)
                    {
                        icon.SetSelection(true);
                    }
                }
            }
        }

        public void ChangeFormationRender(EFormationType pFormationType)
        {
            for (var i = 0; i < formationIconsPositions.Length; i++)
            {
                FormationIconsPosition iconPosition = formationIconsPositions[i];
                // Each matching entry is applied in array order, so if several entries share a
                // formation type, the last one decides the positions.
                if (iconPosition.formationType == pFormationType)
                {
                    UpdateIconsPosition(iconPosition.positions);
                }
            }
        }

        private void UpdateIconsPosition(Vector3[] pNewPositions)
        {
            int size = formationIcons.Length;
            for (int i = 0; i < pNewPositions.Length; i++)
            {
                Vector3 newPos = pNewPositions[i];
                // Positions beyond the number of icons are skipped, and icons beyond the number of
                // positions stay where they are; the icon's grandparent transform is moved, so its
                // containers move with it.
                if (i >= size) continue;
                formationIcons[i].transform.parent.parent.localPosition = newPos;
            }
        }
    }
}
