/*
 * Shows a small progress panel for a sync server's Progress events, placed on the target control's
 * form or, when none is given, on its own borderless topmost popup. Each changed progress update
 * is marshalled to the UI thread through the invoke control, attaches the panel and restarts a
 * five-second timer whose tick detaches it again. It also installs the server's device check,
 * which asks the user about unknown devices.
 */
using System;
using System.Windows.Forms;

using dradevex;

namespace valderen.filesync
{
    /// <summary>
    /// This UserControl is used for showing the progress of the FileSyncServer.
    /// </summary>
    public partial class FileSyncServerProgressWindow : UserControl
    {

        private FileSyncServer TargetServer;

        private Control TargetControl;

        private Timer formsTimer;

        private Control InvokeControl;

        private PopupTopmostForm Form;

        private AuthenticateDeviceForm AuthForm;

        private string LastOperation = null, LastOperationDetail = null;

        private int LastProgressValue;

        public FileSyncServerProgressWindow(
            Control invokeControl,
            Control targetControl,
            FileSyncServer targetServer
        )
        {
            InitializeComponent();
            this.InvokeControl = invokeControl;
            // Without a target control the panel lives on a new popup form, which attach shows and
            // detach hides.
            if (targetControl == null)
            {
                Form = new PopupTopmostForm();
                targetControl = Form;
            }
            this.TargetControl = targetControl;
            this.TargetServer = targetServer;
            targetServer.Progress += targetServer_Progress;

            // Known devices pass at once. For an unknown device the prompt is shown on the UI
            // thread and the call still returns false, so approval through the form's callback
            // marks the device as known only for later checks. While a prompt is visible, no
            // second one is opened.
            TargetServer.VerifyDevice = (ApemapInfo device) => 
            {
                if (TargetServer.DirectoryManager.isKnownDevice(device))
                {
                    return true;
                }
                InvokeControl.Invoke(
                    new Action(() =>
                    {
                        if (AuthForm != null && AuthForm.Visible) return;
                        AuthForm = new AuthenticateDeviceForm(
                            "Ein noch nicht bekanntes Gerät möchte gerne mit dem ape@map SyncServer Daten abgleichen.\n\n" +
                            device.ToString() + "\n\nWillst du das erlauben?", () =>
                            {
                                TargetServer.DirectoryManager.markDeviceAsKnown(device);
                            }
                        );
                        AuthForm.Show();
                    })
                );
                return false;
            };
        }

        private void attach()
        {
            if (Form != null)
            {
                Form.Width = Width;
                Form.Height = Height;
                Form.Show();
            }

            // Adding the panel only when absent lets repeated updates call attach freely;
            // BringToFront keeps it above the form's other controls.
            Form form = TargetControl.FindForm();
            if (!form.Controls.Contains(this))
            {
                form.Controls.Add(this);
                BringToFront();
            }
            if (formsTimer == null)
            {
                formsTimer = new Timer();
                formsTimer.Interval = 5000;
                formsTimer.Tick += (a, b) =>
                {
                    detach();
                };
            }
            // Stop then Start restarts the countdown, so the panel disappears 5000 ms after the
            // last update, not after the first.
            formsTimer.Stop();
            formsTimer.Start();
        }

        private void detach()
        {
            if (Form != null)
            {
                Form.Visible = false;
            }

            // The timer is stopped only when the panel was actually on the form.
            Form form = TargetControl.FindForm();
            if (form.Controls.Contains(this))
            {
                form.Controls.Remove(this);
                if (formsTimer != null)
                {
                    formsTimer.Stop();
                }
            }
        }

        void targetServer_Progress(
            String operation, String operationDetail, double finished_percent
        )
        {
            // Adding 0.5 before truncation rounds non-negative values to the nearest integer: 97.5
            // gives 98, 97.4 gives 97.
            int percent = (int)(finished_percent + 0.5);
            // UI work is skipped when texts and rounded percent are unchanged, so fine-grained
            // reports do not each cost a synchronous Invoke.
            if (LastOperation != operation || 
                LastOperationDetail != operationDetail || LastProgressValue != percent)
            {
                LastOperation = operation;
                LastOperationDetail = operationDetail;
                LastProgressValue = percent;
                InvokeControl.Invoke(new Action(() =>
                {
                    attach();
                    info1.Text = operation;
                    info2.Text = operationDetail;
                    this.percent.Text = percent + "%";
                }));
            }
        }

        private void minimizeButton_Click(object sender, EventArgs e)
        {
            // Minimizes whichever form hosts the panel, the popup or the target control's form.
            this.FindForm().WindowState = FormWindowState.Minimized;
        }

    }

}
