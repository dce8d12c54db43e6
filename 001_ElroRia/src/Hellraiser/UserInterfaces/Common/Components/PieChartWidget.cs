/*
 * Draws a pie chart from stacked radial-filled images. Each piece becomes a full-size child Image
 * whose fill reaches the running total of percentages, and each new child is moved to the back.
 * Earlier pieces therefore cover the start of later ones, and every slice shows only its own
 * wedge. With a positive tween time the fills grow from zero via DOTween, and the tweens are
 * stored so OnDestroy can kill them.
 */
using System.Collections.Generic;
using DG.Tweening;
using ElroRia.Hellraiser.Sound.Components;
using ElroRia.UserInterface.Widgets;
using Opencoding.CommandHandlerSystem;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Common.Components
{
	public class PieChartWidget : Widget
	{
		[SerializeField]
		private Sprite pieSprite;
		
		[SerializeField]
		private UIPlaySoundComponent playUISfx;

		[SerializeField]
		private float pieceTweenTime = 0.2f;
		List<Tweener> allTweens = new List<Tweener>();
		

		public void Initialize(List<PieChartPiece> pieces)
		{
			float currentPercentage = 0;
			for (int i = 0; i < pieces.Count; i++)
			{
				PieChartPiece pieChartPiece = pieces[i];
				
				GameObject pieceGO = new GameObject("charPiece_"+i, typeof(RectTransform));
				
				SetTransform(pieceGO.transform);
				// Running total: pieces of 0.25 and 0.5 get fills of 0.25 and 0.75, so the second
				// piece shows only between 0.25 and 0.75.
				currentPercentage += pieChartPiece.percentage;

				SetImage(pieceGO, currentPercentage, pieChartPiece.color, i);
			}

			if (playUISfx != null)
			{
				playUISfx.Play();
			}
		}
		
		private void SetImage(GameObject pieceGO, float currentPercentage, Color color, int index)
		{
			Image pieceImage = pieceGO.AddComponent<Image>();
			pieceImage.sprite = pieSprite;
			pieceImage.type = Image.Type.Filled;
			pieceImage.fillMethod = Image.FillMethod.Radial360;
			pieceImage.fillClockwise = true;
			pieceImage.fillOrigin = (int)Image.Origin360.Top;
			pieceImage.color = color;
			
			if (pieceTweenTime > 0f)
			{
				pieceImage.fillAmount = 0;
				// Duration grows with the index. Piece 0 snaps in after the 0.3 s delay, and piece
				// 2 takes 0.4 s at the default 0.2.
				var myTween = pieceImage.DOFillAmount(currentPercentage, index*pieceTweenTime);
				myTween.SetDelay(0.3f);
				allTweens.Add(myTween);
			}
			else
			{
				pieceImage.fillAmount = currentPercentage;
			}
		}

		public void SetTransform(Transform pieceTransform)
		{
			pieceTransform.SetParent(transform);

			RectTransform pieceTransformRect = pieceTransform.GetComponent<RectTransform>();
			pieceTransformRect.localScale = Vector3.one;
			pieceTransformRect.anchorMin = new Vector2(0, 0);
			pieceTransformRect.anchorMax = new Vector2(1, 1);
			pieceTransformRect.pivot = new Vector2(0.5f, 0.5f);
			pieceTransformRect.offsetMax = Vector2.zero;
			pieceTransformRect.offsetMin = Vector2.zero;
			pieceTransformRect.SetSiblingIndex(0);
		}
		
		void OnDestroy()
		{
			for (int i=0; i< allTweens.Count; i++)
			{
				Tweener t = allTweens[i];
				if (t!=null)
				{
					t.Kill();
				}
			}
		}
	}
}
