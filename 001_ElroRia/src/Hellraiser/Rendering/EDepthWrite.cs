/*
 * Maps depth writing Off to zero and On to one.
 */
namespace ElroRia.Hellraiser.Rendering
{
 public enum EDepthWrite
 {
   Off,
   On
 }
}
