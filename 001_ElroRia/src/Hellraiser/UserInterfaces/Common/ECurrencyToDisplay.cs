using System;
using System.ComponentModel;



namespace ElroRia.Hellraiser.UserInterfaces.Common
{
    /// <summary>
    /// These are the codes for Currency Panels.
    /// They defined the assortment of the currencies as well as the order
    /// </summary>
    [Flags]        // Add this so debugger/other tools can reconstruct the value properly!
    public enum ECurrencyToDisplay
    {
        /// <summary>
        /// Each code is a single bit, so a panel's assortment is an OR of codes. For example,
        /// SoftCurrency | HardCurrency = 2 | 4 = 6, and 0 selects no currency.
        /// </summary>
        [Description("Potions")]        AdventureModeEnergy = (1 << 0),
        [Description("SoftCurrency")]   SoftCurrency        = (1 << 1),
        [Description("HardCurrency")]   HardCurrency        = (1 << 2),
        [Description("Omens")]          Omens               = (1 << 3),
        [Description("Extra")]          Extra               = (1 << 4)
    }
}
