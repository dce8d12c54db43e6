/*
 * Holds an alliance crest's values with public setters, so callers can build it empty and fill it
 * in later, or pass all three values at once.
 */
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.AllianceInfoDialog
{
    /// <summary>
    /// An alliance's crest: the icon and its two tints.
    /// </summary>
    public class AllianceCrestVO
    {
        /// <summary>
        /// Leaves IconID at 0 and both colours at default(Color), which is transparent black.
        /// </summary>
        public AllianceCrestVO()
        {
        }

        public AllianceCrestVO(int pIconID, Color pIconColor, Color pBackgroundColor)
        {
            IconID = pIconID;
            IconColor = pIconColor;
            BackgroundColor = pBackgroundColor;
        }

        public int IconID { get; set; }

        public Color IconColor { get; set; }

        public Color BackgroundColor { get; set; }
    }
}
