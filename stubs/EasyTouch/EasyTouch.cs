// Stand-in for the EasyTouch touch input library (HedgehogTeam.EasyTouch). There is no screen, so no
// touch happens by itself: a simple tap is raised when the start's typed tap names the object touched.
using System.Collections.Generic;
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
	public class Gesture
	{
		public GameObject pickedObject;
	}

	public static class EasyTouch
	{
		public delegate void SimpleTapHandler(Gesture gesture);

		public static event SimpleTapHandler On_SimpleTap;

		private static readonly List<Component> s_cameras = new List<Component>();

		/// <summary>Takes the engine's camera component.</summary>
		public static void AddCamera(Component pCamera)
		{
			if (!s_cameras.Contains(pCamera)) s_cameras.Add(pCamera);
		}

		public static void RemoveCamera(Component pCamera)
		{
			s_cameras.Remove(pCamera);
		}

		/// <summary>A short touch and release on pPicked: On_SimpleTap with the picked object.</summary>
		public static void SimpleTap(GameObject pPicked)
		{
			if (On_SimpleTap != null)
			{
				On_SimpleTap(new Gesture { pickedObject = pPicked });
			}
		}
	}
}
