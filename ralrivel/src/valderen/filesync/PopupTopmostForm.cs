/*
 * Borderless black form that places itself near the bottom-right corner of the primary screen and
 * stays topmost.
 */
using System.Windows.Forms;
using System.Drawing;

namespace valderen.filesync
{
    public class PopupTopmostForm : Form
    {
        public bool IsCreated { get; private set; }

        public PopupTopmostForm()
        {
            // Manual start position lets the Location computed in Show take effect.
            this.StartPosition = FormStartPosition.Manual;
            this.FormBorderStyle = FormBorderStyle.None;
            this.BackColor = Color.Black;
            Shown += (a, b) =>
            {
                TopMost = true;
                IsCreated = true;
            };
        }

        /// <summary>
        /// Hides Form.Show: a 368x108 form on a 1920x1080 screen lands at (1542, 922); after the
        /// first Shown event only Visible is set.
        /// </summary>
        public new void Show()
        {
            Location = new Point(
                    Screen.PrimaryScreen.Bounds.Width - this.Width - 10,
                    Screen.PrimaryScreen.Bounds.Height - this.Height - 50
                    );
            TopMost = true;
            Visible = true;
            if (!IsCreated)
            {
                base.Show();
            }
        }
    }

}
