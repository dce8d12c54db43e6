// The engine's part for the views: the client loads each view by its UiElementNames path from
// Resources. There are no prefab files here, so each view ships in its plainest form: an inactive
// object carrying the view's own component (the class named like the view), nothing drawn.
using System;
using System.Linq;
using System.Reflection;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.RockyCore.UserInterfaces.VOs;
using UnityEngine;

namespace ElroRia.Start
{
	public static class ViewPrefabs
	{
		public static void Register()
		{
			Type[] lViews = typeof(AViewController).Assembly.GetTypes().Where(t => typeof(AViewController).IsAssignableFrom(t) && !t.IsAbstract).ToArray();
			foreach (FieldInfo lField in typeof(UiElementNames).GetFields(BindingFlags.Public | BindingFlags.Static))
			{
				UIAssetDescriptionVO lAsset = lField.GetValue(null) as UIAssetDescriptionVO;
				Type lView = lAsset == null ? null : lViews.FirstOrDefault(t => t.Name == lAsset.name);
				if (lView == null)
				{
					continue;
				}
				GameObject lPrefab = new GameObject(lAsset.name);
				lPrefab.SetActive(false);
				lPrefab.AddComponent(lView);
				Resources.Register(lAsset.path, lPrefab);
			}
		}
	}
}
