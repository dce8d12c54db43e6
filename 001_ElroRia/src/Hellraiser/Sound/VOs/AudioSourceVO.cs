using System;
using UnityEngine;

namespace ElroRia.Hellraiser.Sound.VOs
{
	/// <summary>
	/// How one sound is played: the clip, its volume, delay, minimum duration, looping, how
	/// spatial it is and the transform it follows (none for UI sounds).
	/// </summary>
	[Serializable]
	public class AudioSourceVO
	{
		public AudioClip Clip;
		public float Volume = 1.0f;
		public float Delay;
		public float Duration;
		public bool Loop;
		public float SpatialBlend = 1.0f;
		public Transform AnchorTransform;

		public AudioSourceVO Clone()
		{
			return (AudioSourceVO)MemberwiseClone();
		}
	}
}
