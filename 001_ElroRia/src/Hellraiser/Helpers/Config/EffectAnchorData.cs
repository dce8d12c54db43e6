using System;

namespace ElroRia.Hellraiser.Helpers.Config
{
	/// <summary>
	/// One effect anchor of a character: the anchor object's name, the bone it follows, and whether
	/// it follows that bone's position, its rotation or both.
	/// </summary>
	[Serializable]
	public class EffectAnchorData
	{
		public string AnchorName;
		public string ReferenceBoneName;
		public bool IsUpdatePosition;
		public bool IsUpdateRotation;
	}
}
