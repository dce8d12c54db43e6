/*
 * Builds a combat skills panel by instantiating its prefab from Resources. It gathers the actor's
 * sprite and one icon per skill description, in the same order, then initializes the panel with
 * the VO, icons and combat time service and sets its callbacks. When a skill has no usable icon,
 * it gets a sprite cut from a shared blank texture.
 */
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Combat.Services;
using ElroRia.Hellraiser.Common.Factories;
using ElroRia.Hellraiser.SkillSystem;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Panels.Combat.Views;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.RockyCore.UserInterfaces.VOs;
using System.Collections.Generic;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Panels.Combat.Factories
{
	public class SkillsPanelFactory : ISkillsPanelFactory
	{
		[Inject]
		public AssetBundleModel AssetBundleModel { get; set; }

		[Inject]
		public ActorsBalancingModel ActorsBalancingModel { get; set; }

		[Inject]
		public ICombatTimeService CombatTimeService { get; set; }

		[Inject]
		public SkillDatabase SkillDatabase { get; set; }

		public SkillPanel Create(VOs.SkillsPanelVO skillsVo)
		{
			SkillPanel panel = CreateGO(UiElementNames.SKILLS_PANEL).GetComponent<SkillPanel>();

			Sprite actorIcon = Things.Get<IconFactory>().GetCharacterSprite(skillsVo.actorDataModel);
			List<Sprite> icons = new List<Sprite>();
			// The icons list is index-aligned with SkillDescriptions.
			for(int i = 0; i < skillsVo.SkillDescriptions.Count; i++)
			{
				icons.Add(CreateSkillIcon(skillsVo.SkillDescriptions[i]));
			}
			panel.Init(skillsVo, actorIcon, icons.ToArray(), CombatTimeService);
			panel.SetCallbacks(skillsVo.CombatStatsCallbacks);

			return panel;
		}

		/// <summary>
		/// A single static 100x100 texture shared by every instance. Each fallback call wraps a new
		/// Sprite around it.
		/// </summary>
		private static Texture2D missing = new Texture2D(100, 100);

		private Sprite CreateSkillIcon(SkillDescription skillDescription)
		{
			// An ID of "-1" skips the lookup and goes straight to the fallback. An empty icon name
			// or a failed TryGet does too.
			if (skillDescription.SkillId.ID != "-1")
			{
				BasicSkillInfo basicSkillInfo = SkillDatabase.GetSimpleSkillListDescriptionByID(skillDescription.SkillId.ID);
				string iconName = basicSkillInfo.GetSkillIconName();
				Sprite iconSprite = null;
				if (!string.IsNullOrEmpty(iconName))
				{
					iconSprite = AssetBundleModel.TryGet<Sprite>(iconName, "skill_icons");
				}

				if (iconSprite != null)
				{
					return iconSprite;
				}
			}
			// Covers the whole texture with a centred pivot.
			return Sprite.Create(missing, new Rect(0, 0, missing.width, missing.height), new Vector2(0.5f, 0.5f));
		}

		public GameObject CreateGO(UIAssetDescriptionVO assetDescriptionVo)
		{
			// Loads the prefab from the Resources path in the description and returns a fresh
			// instance.
			GameObject go = GameObject.Instantiate(Resources.Load<GameObject>(assetDescriptionVo.path));
			return go;
		}
	}
}
