using System;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.Sound.Enums;
using UnityEngine;

namespace ElroRia.Hellraiser.Sound.Controller
{
	public partial class SoundManager
	{
		/// <summary>
		/// Loads one clip per UI sound, named as the enum value, from the "sfx_ui" bundle.
		/// </summary>
		public void LoadUISounds(AssetBundleModel pAssetBundleModel)
		{
			foreach (ESoundUI lSound in Enum.GetValues(typeof(ESoundUI)))
			{
				if (lSound == ESoundUI.None) continue;
				AudioClip lClip = pAssetBundleModel.TryGet<AudioClip>(lSound.ToString(), "sfx_ui");
				if (lClip != null) uiSounds[lSound] = lClip;
			}
		}
	}
}
