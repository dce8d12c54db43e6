// Stand-in for the UI extensions library (UnityEngine.UI.Extensions): the colour to hex helper that
// the client's rich-text colour tags use.
namespace UnityEngine.UI.Extensions
{
	public static class HexRGB
	{
		/// <summary>"#RRGGBB", as a rich-text color tag takes it.</summary>
		public static string ColorToHex(this Color pColor)
		{
			return string.Format("#{0:X2}{1:X2}{2:X2}", ToByte(pColor.r), ToByte(pColor.g), ToByte(pColor.b));
		}

		private static int ToByte(float pChannel)
		{
			return (int)(Mathf.Clamp01(pChannel) * 255f + 0.5f);
		}
	}
}
