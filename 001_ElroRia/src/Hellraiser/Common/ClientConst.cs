/*
 * Holds client-wide constants; GAME_ID is const, so callers compile the value in.
 */
namespace ElroRia.Hellraiser.Common
{
 public static class ClientConst
 {
   public const int GAME_ID = 25;
 }
}
