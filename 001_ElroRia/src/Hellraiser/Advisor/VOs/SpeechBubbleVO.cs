/*
 * Serializable data for one advisor speech bubble: its text ids, a title text id and an advisor
 * image name.
 */
using System.Collections.Generic;

namespace ElroRia.Hellraiser.Advisor.VOs
{
    [global::System.Serializable]
    public class SpeechBubbleVO
    {
        public List<string> textIDs;
        [UnityEngine.Header("Not used anymore. It's fixed Zoe")]
        public string TitleTextID;
        public string AdvisorImage;
    }
}
