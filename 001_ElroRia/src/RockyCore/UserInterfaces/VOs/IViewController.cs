/*
 * Contract for controllers that accept a view properties value object.
 */
namespace ElroRia.RockyCore.UserInterfaces.VOs
{
    public interface IViewController
    {
        void SetProperties(IViewPropertiesVO pPropertiesVO);
    }
}
