/*
 * Represents one server row as a toggle and reports each state change through a signal as (entry,
 * isOn). Awake must run before Init, which sets the row's object name, label and toggle group and
 * subscribes the caller.
 */
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.ServerSelectionDialog
{
	public class ServerEntryViewController : MonoBehaviour
	{
		public string ServerName => this.serverLabel.text;

		public Image Background;
		
		[SerializeField]
		private Text serverLabel;
		private Toggle toggle;

		private readonly Signal<ServerEntryViewController, bool> onChangeSignal =
			new Signal<ServerEntryViewController, bool>();

		public void Awake()
		{
			this.toggle = GetComponent<Toggle>();
			this.toggle.onValueChanged.RemoveAllListeners();
			this.toggle.onValueChanged.AddListener(OnToggled);
		}

		public void Init(string serverName, ToggleGroup toggleGroup, System.Action<ServerEntryViewController, bool> changeCallback,
		                 bool preselected = false)
		{
			name = serverName;
			serverLabel.text = serverName;
			toggle.group = toggleGroup;

			onChangeSignal.AddListener(changeCallback);

			// isOn is set last, after subscribing, so a preselected row raises the callback and
			// the owner learns the initial choice. Setting an unchanged value raises nothing.
			toggle.isOn = preselected;
		}

		public void OnToggled(bool value)
		{
			onChangeSignal.Dispatch(this, value);
		}
	}
}
