/*
 * Sorts assets into UI, gameplay or none, with None as default.
 */
namespace ElroRia.Hellraiser.FileLoading.Enums
{
  public enum AssetCategorie
 {
  None,
  UI,
  Gameplay
 }
}
