/*
 * Builds a fixed-size dialog that stays on top of other windows, with the given text in a label
 * and two buttons below it. Only the accept button's click handler calls the stored callback.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace valderen.filesync
{
    /// <summary>
    /// Asks the user whether a phone may sync with the SyncServer. "Erlauben" runs onAccept;
    /// "Ablehnen" or closing the window leaves the phone unknown.
    /// </summary>
    public class AuthenticateDeviceForm : Form
    {
        private readonly Action mOnAccept;

        public AuthenticateDeviceForm(String text, Action onAccept)
        {
            mOnAccept = onAccept;
            Text = "ape@map - SyncServer";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            ClientSize = new Size(420, 200);

            Label label = new Label { Text = text, Location = new Point(12, 12), Size = new Size(396, 140) };
            Button accept = new Button { Text = "Erlauben", Location = new Point(232, 162), Width = 85 };
            Button refuse = new Button { Text = "Ablehnen", Location = new Point(323, 162), Width = 85 };
            accept.Click += (s, e) =>
            {
                // The callback runs before Close, so if it throws, Close is skipped and the dialog
                // stays open.
                mOnAccept();
                Close();
            };
            refuse.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { label, accept, refuse });
            // Setting CancelButton makes Escape click the refuse button, so Escape closes the
            // dialog without running the callback.
            CancelButton = refuse;
        }
    }
}
