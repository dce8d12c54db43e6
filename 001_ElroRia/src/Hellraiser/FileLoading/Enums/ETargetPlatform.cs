/*
 * Lists the build platforms an asset can target, Win64 being zero.
 */
namespace ElroRia.Hellraiser.FileLoading.Enums
{
 public enum ETargetPlatform
 {
  Win64,
  MacOS,
  Android,
  IOS,
  WebGL
 }
}
