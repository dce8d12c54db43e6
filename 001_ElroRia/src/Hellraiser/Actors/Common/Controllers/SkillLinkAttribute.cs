using UnityEngine;

namespace ElroRia.Hellraiser.Actors.Common.Controllers
{
    /// <summary>
    /// PropertyAttribute for custom drawing and storing of skillLinks.
    /// </summary>
    public class SkillLinkAttribute : PropertyAttribute
    {
    }
}
