/*
 * Unity PropertyAttribute carrying an Indent count, 1 unless set.
 */
namespace ElroRia.Hellraiser.Helpers.Utils
{
    public class IndentAttribute : UnityEngine.PropertyAttribute
    {
        public int Indent = 1;
    }
}
