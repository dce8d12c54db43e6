/*
 * Shows the alliance's online members in a popover whose height follows the member count, and
 * supplies the rows of a ListScrollRect through the IContentFiller methods. Initialize must run
 * first. It pins the rect to the top edge of its parent, starts it one entry high and records the
 * parent's height as the size limit. UpdateMemberList stores the list, resizes the rect and asks
 * the scroll rect to build or refresh itself. The scroll rect then reads the rows back through
 * GetItemCount and GetListItem.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using ElroRia.Hellraiser.Account.VOs;
using ElroRia.UserInterface.Widgets;
using ElroRia.Hellraiser.Account.Commands.Alliance;
using ElroRia.Hellraiser.UserInterfaces.Common.Components.TabbedContent;

namespace ElroRia.Hellraiser.UserInterfaces.Widgets.Alliance
{
    public class OnlineMembersPopoverListWidget : Widget, IContentFiller
    {
        [SerializeField] private ListScrollRect scrollRect = null;
        [SerializeField] private OnlineMemberEntry onlineMemberEntryPrefabEntry = null;

        private RectTransform myRectTransform;

        /// <summary>
        /// Pixel height of one member row and the extra space above the first row; UpdateMemberList
        /// uses both to size the popover.
        /// </summary>
        private float entryHeight = 110;
        private float topSpacing = 27;

        /// <summary>
        /// Height of the parent when Initialize ran; UpdateMemberList never makes the popover
        /// taller than this.
        /// </summary>
        private float _maxHeight;

        private List<AllianceMemberVO> onlineMembers;


        public void Initialize()
        {
            myRectTransform = transform.rectTransform();
            myRectTransform.anchorMin = new Vector2(0.0f, 1.0f);
            myRectTransform.anchorMax = new Vector2(1.0f, 1.0f);
            myRectTransform.sizeDelta = new Vector2(myRectTransform.sizeDelta.x, entryHeight);
            _maxHeight = myRectTransform.parent.rectTransform().rect.height;
        }

        public void UpdateMemberList(List<AllianceMemberVO> list)
        {
            onlineMembers = list;
            // Example: 3 members give 3 * 110 + 27 = 357, and an empty list gives 27, which the
            // clamp below raises to the one-entry minimum of 110.
            float y = onlineMembers.Count * entryHeight + topSpacing;
            y = Mathf.Clamp(y, entryHeight, _maxHeight);
            myRectTransform.sizeDelta = new Vector2(myRectTransform.sizeDelta.x, y);
            InititalizeOrRefreshList();
        }

        private void OnEnable()
        {
            InititalizeOrRefreshList();
        }

        private void InititalizeOrRefreshList()
        {
            // The first call builds the scroll rect; later calls only flag it so it refreshes its
            // content.
            if(!scrollRect.Initialized)
                scrollRect.Initialize();
            else
                scrollRect.MarkForRefresh = true;
        }

        public void OnClickOutsideButton()
        {
            gameObject.SetActive(false);
        }

        #region ContentFiller
        public GameObject GetListItem(int index, int itemType, GameObject obj)
        {
            OnlineMemberEntry entry;
            
            // A null obj means there is no row to reuse, so a new entry is made from the prefab;
            // otherwise the passed row's OnlineMemberEntry is refilled.
            if(obj == null)
            {
                entry = Instantiate(onlineMemberEntryPrefabEntry);
                obj = entry.gameObject;
            }
            else
            {
                entry = obj.GetComponent<OnlineMemberEntry>();
            }
            
            entry.UpdateData(onlineMembers[index], index);
            
            return obj;
        }

        public int GetItemCount()
        {
            // Reports zero rows before any list has arrived or while the popover is hidden, so the
            // scroll rect builds nothing then.
            if(onlineMembers == null || !gameObject.activeSelf)
                return 0;
            
            return onlineMembers.Count;
        }

        public int GetItemType(int index)
        {
            // Every row uses the same item type.
            return (int)NetworkElementType.ALLIANCE;
        }
        #endregion
    }
}
