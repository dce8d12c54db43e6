/*
 * Home-screen widget showing the player's name, level, XP progress and a badge for completed
 * achievements. Initialize stores the passed services, subscribes to level-up, XP, name and
 * achievement events, and fills the view from the account model. Clicking the invisible button
 * asks the server for player profiles, then opens the collection map dialog on success or an error
 * popup on failure. OnDestroy removes every listener, including the one-shot profile listeners.
 */
using ElroRia.Hellraiser.Account.Commands;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.Account;
using ElroRia.Hellraiser.Quests.Commands;
using ElroRia.Hellraiser.Quests.Models;
using ElroRia.Hellraiser.RewardSystem.VOs;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CollectionMapDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.UserInterface.Widgets;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Panels.Home
{
	public class PlayerProgressionWidget : Widget
	{
		[SerializeField]
		private TextMeshProUGUI _playerNameField;
		
		[SerializeField]
		private TextMeshProUGUI _playerLevelTextField;
		
		[SerializeField]
		private Slider _playerXPSlider;

		[SerializeField]
		private GameObject _completedAchievementBadge;

		private UIManager _uiManager;
		private AccountCallbacks _accountCallbacks;
		private AccountDataModel _accountDataModel;
		private ActiveQuestManager _activeQuestManager;
		private PlayerXPHelper _playerXpHelper;
		private SendProtoNetMessageSignal _sendProtoNetMessageSignal;
		
		public PlayerProgressionWidget()
		{
		}
		
		/// <summary>
		/// Initialize must run before the object is destroyed, because OnDestroy uses these fields
		/// without null checks.
		/// </summary>
		public void Initialize(AccountCallbacks pAccountCallbacks, AccountDataModel pAccountDataModel, ActiveQuestManager pActiveQuestManager, SendProtoNetMessageSignal pSendProtoNetMessageSignal, UIManager pUIManager, PlayerXPHelper pPlayerXpHelper)
		{
			_accountCallbacks = pAccountCallbacks;
			_accountDataModel = pAccountDataModel;
			_activeQuestManager = pActiveQuestManager;
			_sendProtoNetMessageSignal = pSendProtoNetMessageSignal;
			_uiManager = pUIManager;
			_playerXpHelper = pPlayerXpHelper;
			
			_accountCallbacks.PlayerLevelUpSuccessCallback.AddListener(OnPlayerLevelUpSuccess);
			_accountCallbacks.GetPlayerXPSuccessCallback.AddListener(OnGetPlayerXPSuccess);
			_accountDataModel.AccountDataVo.OnNameUpdated += OnNameChanged;
			_activeQuestManager.onAchievementCompleted.AddListener(OnAchievementComplete);
			_activeQuestManager.onAchievementFinished.AddListener(OnAchievementFinished);
			
			_playerNameField.text = _accountDataModel.AccountDataVo.Name;
			CheckCompleteAchievementsBadge();
			UpdatePlayerXPView(_accountDataModel.XP);
			// The click target is found by its container name, "InvisibleButton".
			GetButtonByContainerName("InvisibleButton").onClick.AddListener(OnCollectionMapClick);
		}

		/// <summary>
		/// Also removes the profile listeners, which are still registered if a profile request is
		/// pending when the widget goes away.
		/// </summary>
		private void OnDestroy()
		{
			_accountCallbacks.GetPlayerProfilesSuccessCallback.RemoveListener(OnPlayerProfileRecieveSuccess);
			_accountCallbacks.GetPlayerProfilesFailCallback.RemoveListener(OnPlayerProfileReceivedFail);
			_accountCallbacks.PlayerLevelUpSuccessCallback.RemoveListener(OnPlayerLevelUpSuccess);
			_accountCallbacks.GetPlayerXPSuccessCallback.RemoveListener(OnGetPlayerXPSuccess);
			_activeQuestManager.onAchievementFinished.RemoveListener(OnAchievementFinished);
			_activeQuestManager.onAchievementCompleted.RemoveListener(OnAchievementComplete);
			_accountDataModel.AccountDataVo.OnNameUpdated -= OnNameChanged;
		}

		private void OnNameChanged(string pName)
		{
			_playerNameField.text = pName;
		}

		private void OnAchievementFinished(string achievemenetsId)
		{
			CheckCompleteAchievementsBadge();
		}

		private void OnAchievementComplete(ActiveQuestVO activeQuestVO)
		{
			CheckCompleteAchievementsBadge();
		}

		/// <summary>
		/// The badge is visible whenever the quest manager reports one or more completed
		/// achievements; both achievement events call this to recheck it.
		/// </summary>
		private void CheckCompleteAchievementsBadge()
		{
			int completeAchievementsCount = _activeQuestManager.GetAllCompletedAchievements().Count;
			_completedAchievementBadge.SetActive(completeAchievementsCount > 0);
		}

		private void OnPlayerLevelUpSuccess(ConsolidatedRewardVO rewardVO, long initialLevel)
		{
			// A level-up reads the XP from the account model, while the XP success path uses the
			// value carried in the popup VO.
			UpdatePlayerXPView(_accountDataModel.XP);
		}

		private void OnGetPlayerXPSuccess(PlayerXPPopupVO playerXpViewVO)
		{
			UpdatePlayerXPView(playerXpViewVO.NewXP);
		}

		/// <summary>
		/// The slider shows newXP divided by the XP the helper gives for the current level; e.g.
		/// 250 of 1000 gives 0.25. When the helper returns -1, the bar is filled completely.
		/// </summary>
		private void UpdatePlayerXPView (long newXP)
		{
			_playerLevelTextField.text = _accountDataModel.PlayerLevel.ToString();
			long xpForNextLevel = _playerXpHelper.GetXPForNextLevel(_accountDataModel.PlayerLevel);

			if (xpForNextLevel == -1)
				_playerXPSlider.value = 1f;
			else
				_playerXPSlider.value = (float)newXP / (float)xpForNextLevel;
		}

		private void OnCollectionMapClick()
		{
			// No request is sent while the collection map dialog is already visible.
			if (!_uiManager.IsVisible(UiElementNames.COLLECTION_MAP_DIALOG))
			{
				_accountCallbacks.GetPlayerProfilesSuccessCallback.AddListener(OnPlayerProfileRecieveSuccess);
				_accountCallbacks.GetPlayerProfilesFailCallback.AddListener(OnPlayerProfileReceivedFail);
				_sendProtoNetMessageSignal.Dispatch(GetPlayerProfileServerCommand.CreateRequest(null));
			}
		}

		/// <summary>
		/// Both one-shot listeners are removed whichever way the request ends, so a later reply
		/// does not open the dialog again.
		/// </summary>
		private void OnPlayerProfileRecieveSuccess()
		{
			_accountCallbacks.GetPlayerProfilesSuccessCallback.RemoveListener(OnPlayerProfileRecieveSuccess);
			_accountCallbacks.GetPlayerProfilesFailCallback.RemoveListener(OnPlayerProfileReceivedFail);
			_uiManager.Show(UiElementNames.COLLECTION_MAP_DIALOG, new CollectionMapDialogVO(false));
		}

		private void OnPlayerProfileReceivedFail(ErrorCodes error)
		{
			_accountCallbacks.GetPlayerProfilesSuccessCallback.RemoveListener(OnPlayerProfileRecieveSuccess);
			_accountCallbacks.GetPlayerProfilesFailCallback.RemoveListener(OnPlayerProfileReceivedFail);
			
			_uiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(error));
		}
	}
}
