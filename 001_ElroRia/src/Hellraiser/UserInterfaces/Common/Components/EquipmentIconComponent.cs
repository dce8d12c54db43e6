/*
 * Draws an equipment item as an icon: item sprite, slot-type icon, level and stars. It can be
 * filled from explicit values or from an EquipmentItemVO, or cleared with InitEmpty. As an
 * IListable it can sit in a generic list, which registers a click callback that OnClick invokes
 * with this component.
 */
using System;
using ElroRia.Hellraiser.Actors.Common.Constants;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Common.Factories;
using ElroRia.Hellraiser.Equipment;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterManagementDialog;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Common.Components
{
    public class EquipmentIconComponent : BaseIconComponent, IListable
    {
        /// <summary>
        /// One callback at most; AddClickCallback replaces rather than adds.
        /// </summary>
        protected Action<IListable> onIconClickListableCallback;

        /// <summary>
        /// Part of IListable; no method here reads or writes it.
        /// </summary>
        public object data { get; set; }

        Transform IListable.transform => base.transform;
        GameObject IListable.gameObject => base.gameObject;

        /// <summary>
        /// Sets exactly MAX_STAR_RATING star children, so starsGrid needs at least that many. For
        /// example, 3 stars activates children 0 to 2. Levels are shown against MAX_RELIC_LEVEL,
        /// and the fusion-points field is always hidden.
        /// </summary>
        public void Init(int pItemStars, int pItemLevel, EquipmentSlotType pSlotType, string pCollectorsId)
        {
            IconFactory iconFactory = Things.Get<IconFactory>();
            var equipmentIconSprite = iconFactory.GetEquipmentIconSprite(pCollectorsId);
            var typeIconSprite = iconFactory.GetEquipTypeIconSprite(pSlotType);
            iconImage.sprite = equipmentIconSprite;
            classIconImage.sprite = typeIconSprite;
            iconImage.gameObject.SetActive(value: true);
            classColorIcon.gameObject.SetActive(value: true);
            classIconImage.gameObject.SetActive(value: true);
            starsGrid.gameObject.SetActive(value: true);
            SetLevel(pItemLevel, ActorConst.MAX_RELIC_LEVEL);
            for (int i = 0; i < ActorConst.MAX_STAR_RATING; i++)
            {
                starsGrid.GetChild(i).gameObject.SetActive(i < pItemStars);
            }
            SetClassType(pSlotType);
            fusionPointsField.gameObject.SetActive(value: false);
        }

        /// <summary>
        /// Hides every part; i &lt; 0 is never true, so all stars are switched off, and level -1 of
        /// -1 is passed to SetLevel.
        /// </summary>
        public void InitEmpty()
        {
            iconImage.gameObject.SetActive(value: false);
            classColorIcon.gameObject.SetActive(value: false);
            classIconImage.gameObject.SetActive(value: false);
            starsGrid.gameObject.SetActive(value: false);
            SetLevel(-1, -1);
            for (int i = 0; i < ActorConst.MAX_STAR_RATING; i++)
            {
                starsGrid.GetChild(i).gameObject.SetActive(i < 0);
            }
            fusionPointsField.gameObject.SetActive(value: false);
        }

        /// <summary>
        /// Throws InvalidCastException unless data is an EquipmentItemVO.
        /// </summary>
        public void Init(object data)
        {
            var et = (EquipmentItemVO)data;
            Init(et.Stars, et.GetItemLevel, et.GetSlotType, et.CollectorsId);
        }

        public void OnClick()
        {
            if (onIconClickListableCallback != null)
            {
                onIconClickListableCallback(this);
            }
        }

        public void AddClickCallback(Action<IListable> callback)
        {
            onIconClickListableCallback = callback;
        }
    }
}
