using System;
using System.Collections.Generic;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using UnityEngine;

namespace ElroRia.Hellraiser.Helpers.Config
{
	/// <summary>
	/// Per-character art settings, looked up by collector id: the combat turning angles, and the
	/// rotation and scale of the character's model in each view that shows it.
	/// </summary>
	public class ArtPrefabSettings : ScriptableObject
	{
		public List<ArtCombatData> CombatData = new List<ArtCombatData>();

		public List<ArtViewData> ViewData = new List<ArtViewData>();

		/// <summary>
		/// The entry for the character, or one with all angles 0 if it has none.
		/// </summary>
		public ArtCombatData GetCombatData(string pCollectorId)
		{
			return CombatData.Find(d => d.CollectorId == pCollectorId) ?? new ArtCombatData { CollectorId = pCollectorId };
		}

		/// <summary>
		/// Turns the model as set for this view (a UI element's name); without an entry it keeps
		/// its rotation.
		/// </summary>
		public void ApplyRotation(Transform pModel, ActorDataModel pActorDataModel, string pViewName)
		{
			ArtViewData data = FindViewData(pActorDataModel, pViewName);
			if (data != null)
			{
				pModel.localEulerAngles = data.Rotation;
			}
		}

		/// <summary>
		/// Scales the model as set for this view; without an entry it keeps its scale.
		/// </summary>
		public void ApplyScale(Transform pModel, ActorDataModel pActorDataModel, string pViewName)
		{
			ArtViewData data = FindViewData(pActorDataModel, pViewName);
			if (data != null)
			{
				pModel.localScale = data.Scale;
			}
		}

		private ArtViewData FindViewData(ActorDataModel pActorDataModel, string pViewName)
		{
			return ViewData.Find(d => d.CollectorId == pActorDataModel.CollectorID && d.ViewName == pViewName);
		}
	}

	/// <summary>
	/// A character model's local rotation (Euler angles) and scale in one view.
	/// </summary>
	[Serializable]
	public class ArtViewData
	{
		public string CollectorId;
		public string ViewName;
		public Vector3 Rotation;
		public Vector3 Scale = Vector3.one;
	}

	/// <summary>
	/// How far (degrees about the up axis) a character turns from its default facing when fighting,
	/// moving and celebrating a win.
	/// </summary>
	[Serializable]
	public class ArtCombatData
	{
		public string CollectorId;
		public float CombatRotationAngle;
		public float MoveRotationAngle;
		public float WinRotationAngle;
	}
}
