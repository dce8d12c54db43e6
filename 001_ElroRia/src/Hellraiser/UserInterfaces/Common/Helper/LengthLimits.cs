namespace ElroRia.Hellraiser.UserInterfaces.Common.Helper
{
    /// <summary>
    /// Defines the length limits for certain UI input fields.
    /// </summary>
    public class LengthLimits
    {
        /// <summary>
        /// These are const values compiled into callers, so other assemblies need rebuilding after
        /// a change.
        /// </summary>
        public const int INPUT_NAME = 15;
        public const int INPUT_DESRIPTION_TEXT = 50;  
    }
}
