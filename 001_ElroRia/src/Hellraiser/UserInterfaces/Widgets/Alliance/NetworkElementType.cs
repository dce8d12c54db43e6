namespace ElroRia.Hellraiser.UserInterfaces.Widgets.Alliance
{
    /// <summary>
    /// The kind of network entity a list row shows; the alliance lists hand it to their
    /// ListScrollRect as the item type, so rows of one kind are recycled together.
    /// </summary>
    public enum NetworkElementType
    {
        ALLIANCE = 0
    }
}
