/*
 * Carries the target transform, size and optional alpha to BlockingAreaPopup, with private
 * setters; alpha defaults to -1, which the popup treats as leaving its images' alpha unchanged.
 */
using ElroRia.RockyCore.UserInterfaces.VOs;
using UnityEngine;

namespace Assets.ElroRia.Hellraiser.UserInterfaces.Popups.BlockingAreaPopup
{
	public class BlockingAreaPopupVO : IViewPropertiesVO
	{
		public Transform Transform { get; private set; }
		public Vector2 Size { get; private set; }
		public float Alpha { get; private set; }

		public BlockingAreaPopupVO(Transform pTransform, Vector2 size, float alpha = -1)
		{
			Transform = pTransform;
			Size = size;
			Alpha = alpha;
		}
	}
}
