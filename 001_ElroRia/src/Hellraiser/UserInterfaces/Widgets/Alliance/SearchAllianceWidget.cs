/*
 * Alliance search tab. It takes the search text from the native touch-screen keyboard, sends a
 * search request through the message signal, and fills a ListScrollRect with the results as its
 * content filler. Initialize must supply the dependencies before any search is made. The success
 * and failure callbacks are subscribed only just before a request goes out. They are removed when
 * a result arrives or the tab loses focus. Clicking a result row opens the alliance info dialog
 * for that alliance.
 */
using System.Collections.Generic;

using TMPro;

using UnityEngine;
using UnityEngine.UI;

using ElroRia.Hellraiser.Account.Commands.Alliance;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.Factories;
using ElroRia.Hellraiser.Localization.Helpers;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.UserInterfaces.Common.Components.TabbedContent;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.AllianceInfoDialog;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.SimpleLogger;

namespace ElroRia.Hellraiser.UserInterfaces.Widgets.Alliance
{
    public class SearchAllianceWidget : TabbedContentWidget, IContentFiller
    {

        [SerializeField, Header("Search Input")]
        private TMP_InputField searchField = null;

        [SerializeField]
        private Button searchButton = null;

        [SerializeField]
        private Button searchFieldMobileButton = null;

        [SerializeField, Header("Search Result")]
        private ListScrollRect searchResultList = null;

        [SerializeField]
        private GameObject searchResultEntryPrefab = null;

        [SerializeField]
        private GameObject emptyResultGameObject = null;

        [SerializeField]
        private GameObject loadingResultGameObject = null;

        private AccountCallbacks accountCallbacks;
        private SendProtoNetMessageSignal sendProtoNetMessageSignal;
        private IconFactory IconFactory;
        private UIManager uiManager;

        private TouchScreenKeyboard keyboard;
        private string enteredText;

        private List<AllianceBasicDataVO> searchResults = new List<AllianceBasicDataVO>();

        /// <summary>
        /// Both the mobile field button and the search button open the keyboard, and the loading
        /// and empty-result indicators start hidden.
        /// </summary>
        protected void Awake()
        {
            // When the tab loses focus its search callbacks are dropped, so a reply that arrives
            // later is not handled.
            OnLostFocus  += OnLostFocusAction;
            
            searchFieldMobileButton.gameObject.SetActive(true);
            searchField.text = "";
            
            searchFieldMobileButton.onClick.AddListener(OpenKeyboard);
            searchButton.onClick.AddListener(OpenKeyboard);
            
            searchButton.interactable = true;
            loadingResultGameObject.SetActive(false);
            emptyResultGameObject.SetActive(false);
        }

        public void Initialize(AccountCallbacks pAccountCallbacks
                             , SendProtoNetMessageSignal pSendProtoNetMessageSignal
                             , UIManager pUIManager
                             , IconFactory pIconFactory)
        {
            accountCallbacks = pAccountCallbacks;
            sendProtoNetMessageSignal = pSendProtoNetMessageSignal;
            uiManager = pUIManager;
            IconFactory = pIconFactory;
            
            // The list is built here, after the dependencies it relies on are stored.
            searchResultList.Initialize();
        }

        private void OnLostFocusAction()
        {
            RemoveListeners();
        }
        
        private void OnSearchValueChanged(string pValue)
        {
            // The button can be used only when the field has text.
            searchButton.interactable = pValue.Length > 0;
        }

        private void OnSearchClicked()
        {
            // Old results are cleared and the list refreshed before the loading indicator shows,
            // so stale rows disappear while the request is pending.
            searchResults.Clear();
            searchResultList.RefreshContent();
            loadingResultGameObject.SetActive(true);

            // The callbacks are subscribed before dispatch so they are in place when the reply
            // comes back.
            AddListeners();
            sendProtoNetMessageSignal.Dispatch(SearchForAllianceServerCommand.CreateRequest(searchField.text));
        }
        
        public void OpenKeyboard()
        {
            // Only one keyboard is open at a time; taps while it is open are ignored.
            if(keyboard == null)
            {
                string initValue = "";
                // The keyboard opens with empty text in the default layout, with autocorrection,
                // multiline, secure and alert all off, and an empty placeholder.
                keyboard = TouchScreenKeyboard.Open("", TouchScreenKeyboardType.Default, false, false, false, false, initValue);
            }
        }
        
        /// <summary>
        /// Polls the open keyboard every frame. Cancel throws the text away. Done copies the text
        /// into the field and starts a search. In both cases the keyboard reference is cleared so
        /// the next tap opens a new one.
        /// </summary>
        public void LateUpdate()
        {
            if(keyboard == null)
            {
                return;
            }
            
            if(keyboard.wasCanceled)
            {
                enteredText = "";
                keyboard = null;
            }
            else if (keyboard.done)
            {
                enteredText = keyboard.text;
                searchField.text = enteredText;
                keyboard = null;
                
                SendMessage();
            }
        }
        
        public void OnApplicationPause(bool pause){
            // On resume, a keyboard that finished during the pause is dropped without starting a
            // search.
            if(!pause && keyboard != null && keyboard.done) {
                enteredText = "";
                keyboard = null;
            }
        }
        
        /// <summary>
        /// Follows the same steps as OnSearchClicked but uses the keyboard text; empty text sends
        /// no request.
        /// </summary>
        private void SendMessage(){
            if(enteredText.Length > 0)
            {
                searchResults.Clear();
                searchResultList.RefreshContent();
                loadingResultGameObject.SetActive(true);
                AddListeners();
                sendProtoNetMessageSignal.Dispatch(SearchForAllianceServerCommand.CreateRequest(enteredText));
                enteredText = null;
            }
        }

        private void OnSearchResult(List<AllianceBasicDataVO> pResult)
        {
            // The callbacks are removed first, so each request's reply is handled only once.
            RemoveListeners();
            // The results are copied into a new list, so the rows do not follow later changes to
            // the list the callback passed in.
            searchResults = new List<AllianceBasicDataVO>(pResult);

            int searchResultCount = pResult.Count;
            if(searchResultCount >= 0)
            {
                searchResultList.RefreshContent();
            }
            // The empty-result placeholder shows only when the search returned no alliances.
            emptyResultGameObject.SetActive(searchResultCount == 0);
            loadingResultGameObject.SetActive(false);
        }

        private void OnRenderItem(GameObject renderObject, AllianceBasicDataVO pData)
        {
            ShortAllianceInfoEntry shortAllianceInfoEntry = renderObject.GetComponent<ShortAllianceInfoEntry>();

            // Each row gets the click handler and the icon factory and is then switched on.
            shortAllianceInfoEntry.Initialize(pData, OnAllianceClicked, IconFactory);

            renderObject.SetActive(true);
        }

        private void OnAllianceClicked(AllianceBasicDataVO allianceBasicDataVo)
        {
           // Any open info dialog is closed first, so the dialog opens again with the clicked
           // alliance.
           uiManager.Close(UiElementNames.ALLIANCE_INFO_DIALOG);
           uiManager.Show(UiElementNames.ALLIANCE_INFO_DIALOG,
                new AllianceInfoDialogVO(allianceBasicDataVo, EAllianceInfoClickSource.SearchAllianceList));
        }

        private void OnSearchFailed(ErrorCodes errorCodes)
        {
            // On failure the loading indicator hides and the empty-result view shows, as if
            // nothing was found.
            loadingResultGameObject.SetActive(false);
            emptyResultGameObject.SetActive(true);
            
            LoggerUtil.LogError(LoggerTags.UI, "Error while searching for alliance :: " + errorCodes);
        }

        private void AddListeners()
        {
            accountCallbacks.OnAllianceSearchSuccessCallback.AddListener(OnSearchResult);
            accountCallbacks.OnAllianceSearchFailureCallback.AddListener(OnSearchFailed);
        }

        private void RemoveListeners()
        {
            // The null check covers a loss of focus before Initialize has stored the callbacks.
            if(accountCallbacks != null)
            {
                accountCallbacks.OnAllianceSearchSuccessCallback.RemoveListener(OnSearchResult);
                accountCallbacks.OnAllianceSearchFailureCallback.RemoveListener(OnSearchFailed);
            }
        }

        #region ContentFiller

        public GameObject GetListItem(int index, int itemType, GameObject obj)
        {
            // A row is made from the prefab only when the list passes none to reuse.
            if(obj == null)
                obj = Instantiate(searchResultEntryPrefab);
            AllianceBasicDataVO item = searchResults[index];
            OnRenderItem(obj, item);
            return obj;
        }

        public int GetItemCount()
        {
            // This is zero while a request is pending, because each search clears the results
            // first.
            return searchResults.Count;
        }

        public int GetItemType(int index)
        {
            return (int) NetworkElementType.ALLIANCE;
        }
        #endregion
    }
}
