using System;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.Utils;
using UnityEngine;

namespace ElroRia.Framework.Generic
{
	/// <summary>
	/// The views a reward list is built into, set in the inspector: reward entries are created
	/// from rewardEntryPrefab under iconAnchor, and a character reward is shown in characterPreview,
	/// whose tap area is characterPreviewSpinComponent.
	/// </summary>
	[Serializable]
	public class IconCollection
	{
		public Transform iconAnchor;
		public GameObject rewardEntryPrefab;
		public CharacterPreviewWidget characterPreview;
		public SpinComponent characterPreviewSpinComponent;
	}
}
