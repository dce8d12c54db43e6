/*
 * Orders logging severity from VERBOSE at zero up to ERROR at three.
 */
namespace ElroRia.Hellraiser.General.Enums
{
 public enum ELoggerLevel
 {
   VERBOSE,
   LOG,
   WARNING,
   ERROR
 }
}
