using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.UserInterfaces.Common.Helper;
<<<<<<< HEAD
=======
using ElroRia.UserInterface.Widgets;
>>>>>>> g3
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Common.Components
{
    /// <summary>
<<<<<<< HEAD
    /// The common parts of an icon tile: the picture, the class marker and its colour, the stars,
    /// the level, the fusion points and a selection frame. Subclasses fill them from their data.
    /// </summary>
    public abstract class BaseIconComponent : MonoBehaviour
=======
    /// The parts every item icon shares: the icon, its class marker and class icon, the stars, the
    /// level and fusion point fields, and a selection frame.
    /// </summary>
    public class BaseIconComponent : Widget
>>>>>>> g3
    {
        [SerializeField]
        protected Image iconImage;

        [SerializeField]
<<<<<<< HEAD
        protected Image classIconImage;

        [SerializeField]
        protected Image classColorIcon;

        [SerializeField]
        protected Transform starsGrid;
=======
        protected Image classColorIcon;

        [SerializeField]
        protected Image classIconImage;

        [SerializeField]
        protected RectTransform starsGrid;
>>>>>>> g3

        [SerializeField]
        protected TextMeshProUGUI levelField;

        [SerializeField]
        protected TextMeshProUGUI fusionPointsField;

        [SerializeField]
        protected Image selectionFrame;

        [SerializeField]
        protected ClassInformationSO classInformation;

<<<<<<< HEAD
        /// <summary>
        /// Shows the level against its maximum; a negative level hides the field.
=======
        private bool isSelected;

        public bool IsSelected => isSelected;

        /// <summary>
        /// A negative level hides the level field.
>>>>>>> g3
        /// </summary>
        public void SetLevel(int pLevel, int pMaxLevel)
        {
            levelField.gameObject.SetActive(pLevel >= 0);
<<<<<<< HEAD
            levelField.text = pLevel + "/" + pMaxLevel;
=======
            levelField.text = global::Core.Localization.Localize.Number(pLevel) + "/" + global::Core.Localization.Localize.Number(pMaxLevel);
>>>>>>> g3
        }

        /// <summary>
        /// Tints the class marker with the slot type's colour.
        /// </summary>
        public void SetClassType(EquipmentSlotType pSlotType)
        {
            classColorIcon.color = classInformation.GetColor(pSlotType);
        }

        public void SetSelection(bool pIsSelected)
        {
<<<<<<< HEAD
=======
            isSelected = pIsSelected;
>>>>>>> g3
            selectionFrame.gameObject.SetActive(pIsSelected);
        }

        public void SetSelectionFrameColor(Color pColor)
        {
            selectionFrame.color = pColor;
        }
    }
}
