/*
 * Holds the single text value that the test panel shows.
 */
using ElroRia.RockyCore.UserInterfaces.VOs;

namespace ElroRia.Hellraiser.UserInterfaces.Tests.TestPanel.VO
{
    public class TestPropertiesVO : IViewPropertiesVO
    {
        public string Text { get; set; }
    }
}
