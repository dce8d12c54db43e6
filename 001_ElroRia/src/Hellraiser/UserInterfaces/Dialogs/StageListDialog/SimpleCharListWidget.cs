/*
 * Shows a scrolling row of character icons for a list of actor models. Initialize stores the click
 * callback and fetches the IconFactory; ShowWithActorVOs then stores the list and sets up or
 * refreshes the ListScrollRect. The IContentFiller methods answer item count, item type and
 * per-index item requests from that list, building icons on demand or reusing the ones passed in.
 * VisibleItems reads back the icons currently shown.
 */
using System;
using System.Collections.Generic;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Common.Factories;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Components.TabbedContent;
using ElroRia.UserInterface.Widgets;
using UnityEngine;
using ElroRia.Hellraiser.UserInterfaces.Common.Components.TabbedContent;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.StageListDialog
{
    public class SimpleCharListWidget : Widget, IContentFiller
    {
        [SerializeField]
        private ListScrollRect _listScrollRect;
        [SerializeField]
        private GameObject _shadowsGO;

        private IconFactory _iconFactory;
        private List<ActorDataModel> _characterListActorVO;
        private Action<ActorDataModel, CharacterIconWidget> OnClickCharCallback;

      
        /// <summary>
        /// Must run before any item is requested, since GetListItem uses the factory and callback
        /// stored here.
        /// </summary>
        public void Initialize(Action<ActorDataModel, CharacterIconWidget> pOnClickIconCallback = null)
        {
            this.OnClickCharCallback = pOnClickIconCallback;
            this._iconFactory = Things.Get<IconFactory>();
        }

        public void ShowWithActorVOs(List<ActorDataModel> characterList)
        {
            
            this._characterListActorVO = characterList;
            
            InitializeList();
        }
        
        private void InitializeList()
        {
            // The scroll rect is set up once; later lists only refresh its content.
            if (_listScrollRect.Initialized == false)
            {
                _listScrollRect.Initialize();
            }
            else
            {
                _listScrollRect.RefreshContent();
            }
            
            // When both ends are visible at once the whole list fits, so scrolling and the edge
            // shadows are turned off.
            _listScrollRect.enabled = !(_listScrollRect.IsDisplayingEnd && _listScrollRect.IsDisplayingStart);
            _shadowsGO.SetActive(_listScrollRect.enabled);
            
            // Jump back to the start for each new list.
            _listScrollRect.content.anchoredPosition = Vector2.zero;
        }

        public GameObject GetListItem(int index, int itemType, GameObject icon)
        {
            CharacterIconWidget widgetComponent = null;

            // A null icon means no reusable object was passed, so a new icon is built with the
            // click callback; otherwise the existing object's widget is reused. Either way it is
            // then updated with the model at index.
            if (icon == null)
            {
                ActorDataModel actorVO = _characterListActorVO[index];
                widgetComponent = _iconFactory.CreateCharacterIcon(actorVO, OnClickCharCallback);
                icon = widgetComponent.gameObject;
            }
            else
            {
                widgetComponent = icon.GetComponent<CharacterIconWidget>();
            }

            widgetComponent.UpdateWithData(_characterListActorVO[index]);

            return icon;
        }

        public int GetItemCount()
        {
            // Zero before any list has been shown.
            if (_characterListActorVO != null)
                return _characterListActorVO.Count;

            return 0;
        }

        public int GetItemType(int index)
        {
            // All items share one type.
            return 0;
        }

        public List<CharacterIconWidget> VisibleItems()
        {
            List<CharacterIconWidget> icons = new List<CharacterIconWidget>();

            // Collects the CharacterIconWidget from each visible item, in the scroll rect's order.
            for (int i = 0; i < _listScrollRect.VisibleItems.Count; i++)
            {
                var item = _listScrollRect.VisibleItems[i];
                icons.Add(item.obj.GetComponent<CharacterIconWidget>());
            }

            return icons;
        }
    }
}
