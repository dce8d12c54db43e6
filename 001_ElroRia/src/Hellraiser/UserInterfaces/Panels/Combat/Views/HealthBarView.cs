/*
 * Drives a world-space health bar made of a fill and a delayed underfill, both scaled along X to
 * the health fraction. It also draws tick lines marking each healthSliceSize of maximum health,
 * shows a level label, and uses a color for the immunity state. Init must run first: it caches the
 * pool and asset bundle, creates the tick-line pool if missing, records starting positions, picks
 * the hero or enemy default color and measures the tick width from the main camera.
 * UpdateHealthBar tweens the bars and rebuilds the ticks only when maximum health changes.
 * LateUpdate shifts the bar's parent by however far the pivot has moved since Init.
 */
using System.Collections.Generic;
using Core.Localization;
using DG.Tweening;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Actors.Common.VOs;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.Helpers.Factories;
using ElroRia.Hellraiser.Helpers.Models;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.Hellraiser.SkillSystem.Enums;
using TMPro;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Panels.Combat.Views
{
	public class HealthBarView : MonoBehaviour
	{
		[SerializeField]
		private Transform fill;

		[SerializeField]
		private SpriteRenderer fillRenderer;

		[SerializeField]
		private Transform underfill;

		[SerializeField]
		private TextMeshPro levelTextMesh;
		
		[Header("Colors")]
		[SerializeField]
		private Color friendColor = new Color(123f / 255f, 1.0f, 0f);
		[SerializeField]
		private Color enemyColor = new Color(177f / 255f, 11f / 255f, 11f/ 255f);
		[SerializeField]
		private Color arcaneImunityColor = new Color(111f/ 255f,103f/ 255f,208f/ 255);
		[SerializeField]
		private Color bruteImunityColor = Color.yellow;
		[SerializeField]
		private Color allDamageImunityColor = new Color(221f/ 255f,210f/ 255f,187f/ 255);

		/// <summary>
		/// Both starting positions are recorded in Init, and LateUpdate offsets from them.
		/// </summary>
		private Vector3 pivotInitPosition = Vector3.zero;
		private Vector3 initPosition = Vector3.zero;
		
		[SerializeField]
		[Header("Divisions")]
		private float healthSliceSize = 200;

		private List<GameObject> blackLineList = new List<GameObject>();
		
		/// <summary>
		/// Ticks are placed from minPosition across length local units, so a tick at exactly the
		/// maximum lands at -0.45 + 1.01 = 0.56.
		/// </summary>
		private const float minPosition = -0.45f;
		private const float length = 1.01f;
		
		private IPoolModel PoolModel;
		private Transform pivot;
		
		private Color defaultColor;
		/// <summary>
		/// Starts at 0, so the first UpdateHealthBar with a nonzero maximum always builds the
		/// ticks.
		/// </summary>
		private float lastMaxHealth;
		private AssetBundleModel AssetBundleModel;

		[SerializeField] private Transform blacklineContainer;
		private float blacklineScale;

		protected void Awake()
		{
			fill.localScale = Vector3.one;
		}

		public void Init(AssetBundleModel assetBundleModel, IPoolModel poolModel, Transform pivotTrans, EActorType actorType)
		{
			PoolModel = poolModel;
			AssetBundleModel = assetBundleModel;
			// The prefab is loaded from the character_shared bundle, and its pool is created only
			// if none exists under that name, so several bars share one pool.
			GameObject blackLinePrefab = AssetBundleModel.Get<GameObject>(ResourcePathGenerator.GetHealthbarBlackline(), "character_shared");
			if (!PoolModel.Has(blackLinePrefab.name))
			{
				PoolModel.CreatePool(blackLinePrefab);
			}

			// The bar's transform must have a parent; that parent is what LateUpdate moves.
			initPosition = transform.parent.localPosition;
			pivot = pivotTrans;
			if (pivotTrans != null)
			{
				pivotInitPosition = pivotTrans.localPosition;
			}

			defaultColor = actorType == EActorType.Hero ? friendColor : enemyColor;
			SetColor(defaultColor);

			DefineBlacklineScale();
		}

		/// <summary>
		/// Checks run in a fixed order, physical then magical then all-damage, and the first match
		/// wins, so an actor immune to both physical and all damage shows bruteImunityColor.
		/// </summary>
		public void SetHealthbarColor(CombatStatsVO CombatStats, EActorType ActorType)
		{
			if (CombatStats.HasStatusEffect(EStatType.ImmuneToPhysicalDamage))
			{
				SetColor(bruteImunityColor);
			}
			else if (CombatStats.HasStatusEffect(EStatType.ImmuneToMagicalDamage))
			{
				SetColor(arcaneImunityColor);
			}
			else if (CombatStats.HasStatusEffect(EStatType.ImmuneToAllDamage))
			{
				SetColor(allDamageImunityColor);
			}
			else
			{
				SetColor(defaultColor);
			}
		}

		void SetColor(Color pColor)
		{
			fillRenderer.color = pColor;
			levelTextMesh.color = pColor;
		}

		/// <summary>
		/// Both bars scale to newHealth / maxHeatlh over 0.5 s, and the underfill starts 0.5 s
		/// later so the lost portion lingers briefly; 300 of 600 gives 0.5. maxHeatlh must be
		/// positive for the fraction to be meaningful.
		/// </summary>
		public void UpdateHealthBar(float newHealth, float maxHeatlh)
		{
			DOTweenHelper.Add(fill.DOScaleX(newHealth / maxHeatlh, .5F), ETweenGroup.Combat);

			DOTweenHelper.Add(underfill.DOScaleX(newHealth / maxHeatlh, .5F).SetDelay(.5F), ETweenGroup.Combat);

			if (lastMaxHealth != maxHeatlh)
			{
				SetupBlackLines(maxHeatlh);
				lastMaxHealth = maxHeatlh;
			}
		}

		/// <summary>
		/// Computes the world width of one screen pixel at the container's depth from the main
		/// camera's vertical field of view and aspect. Example: a distance of 10 and an fov of 60
		/// give a height of 11.55; a 16:9 aspect makes the width 20.53; on a 1920-pixel screen that
		/// is about 0.0107 per pixel, so ticks are about 0.0214 wide (two pixels).
		/// </summary>
		private void DefineBlacklineScale()
		{
			float dist = blacklineContainer.position.z - UnityEngine.Camera.main.transform.position.z;
			float height = 2f * dist * Mathf.Tan(UnityEngine.Camera.main.fieldOfView * 0.5f * Mathf.Deg2Rad);
			float width = height * UnityEngine.Camera.main.aspect;
			
			float pixelScale = width / Screen.width;

			blacklineScale = pixelScale * 2;
		}

		/// <summary>
		/// Returns all old ticks to the pool before placing new ones. Below one slice no ticks are
		/// drawn. Example: a maximum of 650 with a slice of 200 gives playAreaSize 3.25, 3 bars and
		/// an increment of about 0.311, so ticks sit near -0.139, 0.172 and 0.482.
		/// </summary>
		void SetupBlackLines(float maxHeatlh)
		{
			for (int i = 0; i < blackLineList.Count; i++)
			{
				PoolModel.Return(ResourcePathGenerator.GetHealthbarBlackline(), blackLineList[i]);
			}
			
			blackLineList.Clear();

			if (maxHeatlh < healthSliceSize)
				return;
			
			float playAreaSize = maxHeatlh / healthSliceSize;

			int bars = Mathf.FloorToInt(playAreaSize);

			float increment = length / playAreaSize;
			for (int i = 1; i < bars + 1; i++)
			{
				GameObject tempLine = PoolModel.Get(ResourcePathGenerator.GetHealthbarBlackline());
				tempLine.transform.SetParent(blacklineContainer);
				// Subtracting half the tick width centers each tick on its mark.
				tempLine.transform.localPosition = new Vector3(minPosition + increment*i - blacklineScale*0.5f, 0, 0);
				tempLine.transform.localRotation = Quaternion.identity;
				tempLine.transform.localScale = new Vector3(blacklineScale, 1, 1);
				blackLineList.Add(tempLine);
			}
		}

		public void UpdateLevel(int level)
		{
			levelTextMesh.text = Localize.Number(level, 0);
		}

		/// <summary>
		/// Runs after the frame's Update calls, so the bar follows where the pivot ended up this
		/// frame; without a pivot the bar stays put.
		/// </summary>
		void LateUpdate()
		{
			if (pivot != null)
			{
				Vector3 deltaPos = pivot.localPosition - pivotInitPosition;
				transform.parent.localPosition =  initPosition + deltaPos;
			}
		}
	}
}
