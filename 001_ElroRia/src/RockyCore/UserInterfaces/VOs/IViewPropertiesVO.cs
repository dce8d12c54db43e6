namespace ElroRia.RockyCore.UserInterfaces.VOs
{
    /// <summary>
    /// Marker for the value object that carries all settings of one view; see IViewController.
    /// </summary>
    public interface IViewPropertiesVO
    {
    }
}
