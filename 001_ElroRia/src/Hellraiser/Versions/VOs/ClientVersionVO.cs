/*
 * Fixed client version numbers; MAJOR, MINOR and PATCH make up the displayed client version.
 */
namespace ElroRia.Hellraiser.Versions.VOs
{
public class ClientVersionVO
{
    public const int MAJOR = 1;
    public const int MINOR = 0;
    public const int PATCH = 1;
    public const int DATE = 1485270547;
    public const int VERSION_CODE = 1000001;
}
}
