/*
 * Shows a row of star images for a count between a minimum and a maximum, with optional left and
 * right buttons that step the count. Init must run first, because it finds the two buttons by
 * container name, hooks their clicks and stores the change callback. ConfigStars then sets the
 * range and current value and draws the stars. The button handlers change _currentStars, report
 * the new value through OnChangeStars and refresh which buttons can be pressed. Star sprites are
 * redrawn only by ConfigStars.
 */
using ElroRia.Hellraiser.Actors.Common.Constants;
using ElroRia.UserInterface.Widgets;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Widgets.CharacterRelatedWidgets
{
    public class CharacterStarsWidget : Widget
    {
        private UIButton leftButton;
        private UIButton rightButton;

        [SerializeField] private Image[] starsSprites;
        [SerializeField] private Sprite activeStarSprite;
        [SerializeField] private Sprite inactiveStarSprite;
        [SerializeField] private GameObject background;

        private Action<int> OnChangeStars;

        private int _minStars;
        private int _maxStars;
        private int _currentStars;

        public void Init(Action<int> pOnChangeStars = null, bool pShowButtons = false, bool pShowBackground = false)
        {
            leftButton = GetButtonByContainerName("LeftButton");
            rightButton = GetButtonByContainerName("RightButton");

            OnChangeStars += pOnChangeStars;
            leftButton.gameObject.SetActive(pShowButtons);
            rightButton.gameObject.SetActive(pShowButtons);

            leftButton.onClick.AddListener(OnPressLeft);
            rightButton.onClick.AddListener(OnPressRight);
            background.SetActive(pShowBackground);
        }

        /// <summary>
        /// Drops the change callback so no listener is kept once the widget is destroyed.
        /// </summary>
        private void OnDestroy()
        {
            OnChangeStars = null;
        }

        /// <summary>
        /// Uses leftButton and rightButton, so Init must have run before this. The defaults give a
        /// range of 1 to 6 stars.
        /// </summary>
        public void ConfigStars(int currentShowingStars, int minStars = 1, int maxStars = 6)
        {
            _minStars = minStars;
            _maxStars = maxStars;
            _currentStars = currentShowingStars;

            leftButton.interactable = !(_currentStars == _minStars);
            rightButton.interactable = !(_currentStars == _maxStars);

            SetStars();
        }

        /// <summary>
        /// Goes through the images up to ActorConst.MAX_STAR_RATING or the array length, whichever
        /// ends first, and skips null entries. For example, with current 3, max 5 and six images,
        /// images 0 to 2 are active, 3 and 4 are inactive and 5 is hidden.
        /// </summary>
        private void SetStars()
        {
            for (var i = 0; i < ActorConst.MAX_STAR_RATING; i++)
            {
                if (i >= starsSprites.Length)
                {
                    break;
                }

                if (starsSprites[i] != null)
                {
                    if (i < _maxStars)
                    {
                        if (i < _currentStars)
                        {
                            starsSprites[i].gameObject.SetActive(true);
                            starsSprites[i].sprite = activeStarSprite;
                        }
                        else
                        {
                            starsSprites[i].gameObject.SetActive(true);
                            starsSprites[i].sprite = inactiveStarSprite;
                        }
                    }
                    else
                    {
                        starsSprites[i].gameObject.SetActive(false);
                    }
                }
            }

            SetButtons();
        }

        /// <summary>
        /// Steps down only while above the minimum, so the count never goes below _minStars. The
        /// callback receives the new count, and the star images stay as they are until ConfigStars
        /// runs again.
        /// </summary>
        public void OnPressLeft()
        {
            if (_currentStars > _minStars)
            {
                _currentStars--;
                OnChangeStars?.Invoke(_currentStars);
                SetButtons();
            }
        }

        public void OnPressRight()
        {
            if (_currentStars < _maxStars)
            {
                _currentStars++;
                OnChangeStars?.Invoke(_currentStars);
                SetButtons();
            }
        }

        /// <summary>
        /// The comparisons use &lt;= and &gt;=, so a current value that ConfigStars placed outside
        /// the range still disables the button that would move it further out.
        /// </summary>
        private void SetButtons()
        {
            if (_currentStars <= _minStars)
            {
                leftButton.interactable = false;
            }
            else
            {
                leftButton.interactable = true;
            }

            if (_currentStars >= _maxStars)
            {
                rightButton.interactable = false;
            }
            else
            {
                rightButton.interactable = true;
            }
        }
    }
}
