/*
 * Cycles through three fixed panels with left and right buttons, keeping exactly the current one
 * active. Awake shows Panel1 first, then wires the buttons and builds the ordered list the scroll
 * handlers index into. Scrolling wraps around at both ends.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.HelpDialog
{
    public class HelpIntroPanelView: MonoBehaviour
    {
        [SerializeField]
        private GameObject Panel1;
        [SerializeField]
        private GameObject Panel2;
        [SerializeField]
        private GameObject Panel3;
        [SerializeField]
        private Button ScrollLeft;
        [SerializeField]
        private Button ScrollRight;
        private GameObject current;
        private List<GameObject> list;
        
        public void Awake()
        {
            // This runs before the list exists, which works because ShowPanel only touches current
            // and the panel passed in.
            ShowPanel(this.Panel1);
            this.ScrollLeft.onClick.AddListener(this.ScrollLeftClicked);
            this.ScrollRight.onClick.AddListener(this.ScrollRightClicked);
            this.list = new List<GameObject>
            {
                this.Panel1,
                this.Panel2,
                this.Panel3
            };
        }

        public void ScrollLeftClicked()
        {
            // If current is not in the list, IndexOf gives -1, and the else branch would then read
            // index -2.
            var index = this.list.IndexOf(this.current);
            // Wrap-around: from Panel1 (index 0), left goes to Panel3.
            if (index == 0)
            {
                this.ShowPanel(this.Panel3);
                index = this.list.Count - 1;
            }
            else
            {
                --index;
                this.ShowPanel(this.list[index]);
            }
        }

        public void ScrollRightClicked()
        {
            var index = this.list.IndexOf(this.current);
            // Wrap-around: from Panel3 (index 2), right goes back to Panel1.
            if (index == this.list.Count - 1)
            {
                this.ShowPanel(this.Panel1);
                index = 0;
            }
            else
            {
                ++index;
                this.ShowPanel(this.list[index]);
            }
        }

        /// <summary>
        /// The previous panel is hidden before the new one is shown; a null current, as on the
        /// first call, hides nothing.
        /// </summary>
        public void ShowPanel(GameObject panel)
        {
            if (this.current != null)
                this.current.SetActive(false);
            panel.SetActive(true);
            this.current = panel;
        }
    }
}
