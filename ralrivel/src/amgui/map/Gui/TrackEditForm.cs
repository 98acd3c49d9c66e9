/*
 * Keeps one routing and undo tool window open through a static instance, which ShowEditForm
 * replaces and HideEditForm closes after resetting the shared undo manager. The static getters
 * read the routing checkbox and selected mode from that instance, and fall back to Car and false
 * when none is set. On load the form subscribes to the undo manager's CanUndoChanged to enable the
 * back button, and it unsubscribes on close. The save and statistic buttons pass true to the
 * callbacks given at construction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using dradevex.gui;
using shared.valderen.services;

namespace amgui.map.Gui
{
    public partial class TrackEditForm : Form
    {
        /// <summary>
        /// Set only by ShowEditForm and cleared by HideEditForm, so the static getters never see a
        /// form built directly with the constructor.
        /// </summary>
        private static TrackEditForm instance = null;
        private Action<bool> saveOrCancel;
        private Action<bool> showHeightModel;

        public TrackEditForm(Action<bool> saveOrCancel, Action<bool> showHeightModel)
        {
            this.InitializeComponent();

            this.saveOrCancel = saveOrCancel;
            this.showHeightModel = showHeightModel;

            // Foot is preselected, but the combo stays disabled until the checkbox is ticked.
            this.routingMode.Items.AddRange(RoutingMode.AllRoutingModes);
            this.routingMode.SelectedItem = RoutingMode.Foot;
        }

        private void routingCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.routingMode.Enabled = this.routingCheckBox.Checked;
        }

        /// <summary>statischer Getter</summary>
        public static RoutingMode getRoutingMode()
        {
            // With no open form the mode falls back to Car, while a new form preselects Foot.
            if (instance != null)
            {
                return (RoutingMode)instance.routingMode.SelectedItem;
            }
            return RoutingMode.Car;
        }

        /// <summary>statischer Getter</summary>
        public static bool isRoutingEnabled()
        {
            return instance != null && instance.routingCheckBox.Checked;
        }

        public static void ShowEditForm(System.Windows.Forms.IWin32Window parent, Action<bool> saveOrCancel, Action<bool> showHeightModel)
        {
            // Closing the previous form also resets the undo history, so each new session starts
            // with no undo steps.
            HideEditForm();

            instance = new TrackEditForm(saveOrCancel, showHeightModel);
            instance.Show(parent);
        }

        public static void HideEditForm()
        {
            TrackEditUndoManager.Instance.Reset();

            if (instance != null)
            {
                try
                {
                    instance.Close();
                    // Cleared only when Close does not throw; an exception is swallowed and leaves
                    // the old reference in place.
                    instance = null;
                }
                catch (Exception)
                {
                    // ignore
                }
            }
        }

        private void CanUndoChanged(Boolean canUndo)
        {
            BtnBack.Enabled = canUndo;
        }

        private void BtnBack_Click(object sender, EventArgs e)
        {
            TrackEditUndoManager.Instance.Undo();
        }

        private void TrackEditForm_Load(object sender, EventArgs e)
        {
            // Paired with the unsubscribe in OnClosed, so the shared undo manager stops calling
            // into a closed form.
            TrackEditUndoManager.Instance.CanUndoChanged += CanUndoChanged;
            this.BtnStatistic.Image = this.getStatisticImage();
        }

        private Image getStatisticImage()
        {
            shared.valderen.util.IconStyle colorParameter = new shared.valderen.util.IconStyle(16, 16, shared.valderen.util.IconStyle.BackgroundStyle.NoBoxScaleFill);
            shared.valderen.util.IconState colorState = new shared.valderen.util.IconState("", "#000000", "#053868");
            javax.microedition.lcdui.Image image = pelvabex.util.Icons.getIcon(colorParameter, colorState, "pager_statistics.svg");

            // When no icon is found, the button keeps no image and shows only its text.
            return image == null ? null : image.mBitmap;
        }

        protected override void OnClosed(EventArgs eventArgs)
        {
            base.OnClosed(eventArgs);
            TrackEditUndoManager.Instance.CanUndoChanged -= CanUndoChanged;
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            // A null callback makes the button do nothing, and the form does not close itself
            // here.
            if (this.saveOrCancel != null)
            {
                this.saveOrCancel(true);
            }
        }

        private void BtnStatistic_Click(object sender, EventArgs e)
        {
            if (showHeightModel != null)
            {
                showHeightModel(true);
            }
        }


    }
}
