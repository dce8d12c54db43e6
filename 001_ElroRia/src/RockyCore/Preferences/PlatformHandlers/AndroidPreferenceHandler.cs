namespace ElroRia.RockyCore.Preferences.PlatformHandlers
{
    /// <summary>
    /// Preference storage on every platform but iOS: the PlayerPrefs storage of the base handler,
    /// unchanged.
    /// </summary>
    public class AndroidPreferenceHandler : BasePreferenceHandler
    {
    }
}
