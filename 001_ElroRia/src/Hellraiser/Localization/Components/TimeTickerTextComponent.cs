/*
 * A localized countdown text. Setting RemainingSeconds renders textID again with "{TIME}" replaced
 * by a formatted duration, and turns the optional blinker on or off.
 */
using System.Collections;
using ElroRia.Hellraiser.Localization.Helpers;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using Core.Localization;
using UnityEngine;

namespace ElroRia.Hellraiser.Localization.Components
{
    public class TimeTickerTextComponent : LocalizeTextComponent
    {
        #region --------------------------------------------------- Fields

		[Tooltip("Optional")]
		[SerializeField]
		private BlinkTextMeshProUGUI blinker;

		[SerializeField]
		[Tooltip("Optional\n\nStart blinking if the remaining time for this offer is less then the specified amount of seconds. Set it to 0 to not blink.")]
		private float blinkStartInSeconds;

		private int remainingSeconds;

		#endregion


		#region -------------------------------------------------- Properties

	    public int RemainingSeconds
	    {
		    get { return remainingSeconds; }
		    // The text is updated on every set, even when the value has not changed.
		    set
		    {
			    remainingSeconds = value;
				UpdateLocalizeText();
		    }
	    }

		#endregion

	    #region ------------------------------------------------- Abstract Methods   

		public override void UpdateLocalizeText()
        {
	        string baseText = textID;
			Hashtable parameter = new Hashtable();
			// The key includes the braces, so the translation must contain the literal "{TIME}".
			parameter.Add("{TIME}", LocalizeHelper.Duration(RemainingSeconds));
			string localizedText = Localize.Text(baseText, parameter);

			UpdateTextFields(localizedText);

	        if (blinker != null)
	        {
		        // Example with blinkStartInSeconds at 60: 59 turns blinking on, 61 turns it off,
		        // and exactly 60 leaves it as it is. With 0, only negative values turn it on.
		        if (remainingSeconds < blinkStartInSeconds && !blinker.enabled)
		        {
					blinker.enabled = true;
				}
				else if(remainingSeconds > blinkStartInSeconds && blinker.enabled)
				{
					blinker.enabled = false;
				}
	        }
        }
		#endregion
	}
}
