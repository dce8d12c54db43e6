/*
 * Shows a test panel that appends the text from its properties to its label each time it is shown.
 */
using ElroRia.Hellraiser.UserInterfaces.Tests.TestPanel.VO;
using ElroRia.RockyCore.UserInterfaces.Views;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Tests.TestPanel.ViewController
{
    public class TestPanelViewController : AViewController<TestPropertiesVO>
    {
        [SerializeField] private Text displayedText;

        public override void Show()
        {
            // Because this uses +=, a second Show adds another ": text" suffix to the existing
            // label.
            displayedText.text += ": " + Properties.Text;
            base.Show();
        }
    }
}
