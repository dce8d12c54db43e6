/*
 * Tracks a fade as none, fading in or fading out.
 */
namespace ElroRia.Hellraiser.Sound.Enums
{
 public enum FadeState
 {
   None,
   FadeIn,
   FadeOut
 }
}
