/*
 * Base window for the desktop GUI that gives every derived form the application icon, background
 * colour, a centred start position and no automatic scaling. The first instance reads the screen
 * bounds into static limits that all later forms share. On load, each form is shrunk to fit those
 * limits. Whenever the window state changes, the form's UI properties are stored. Activation also
 * pulls the window to the foreground.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace dradevex.gui
{
    public class AmFormBase : Form
    {
        public static Color ApemapBackColor = Color.FromArgb(236, 233, 216);
        public static Color ApemapBackColorLight = Color.FromArgb(236, 233, 216);

        FormWindowState lastWindowState;
        /// <summary>
        /// Shared by all forms; -1 means not yet measured from the screen.
        /// </summary>
        protected static int MaxWidth = -1;
        protected static int MaxHeight = -1;
        /// <summary>
        /// Extra vertical space a subclass reserves, which lowers the height a form may take on
        /// load.
        /// </summary>
        protected int AdditionalSpaceY;

        public AmFormBase()
        {
            lastWindowState = this.WindowState;
            Icon = new Icon(dradevex.util.ImageManager.getImageFolder() +"\\apemap.ico");
            Resize += new EventHandler(AmFormBase_Resize);
            BackColor = ApemapBackColor;
            StartPosition = FormStartPosition.CenterScreen;
            AutoScaleMode = AutoScaleMode.None;

            // Double-checked so the screen is measured only once. For a 1080-pixel-high screen
            // this gives MaxHeight 1040.
            if (AmFormBase.MaxHeight < 0)
            {
                lock (typeof(AmFormBase))
                {
                    if (AmFormBase.MaxHeight < 0)
                    {
                        Rectangle r = Screen.GetBounds(this);
                        MaxHeight = r.Height - 40;
                        MaxWidth = r.Width - 10;
                    }
                }
            }
            Load += delegate(object a, EventArgs b)
            {
                // Example: Height 1100, AdditionalSpaceY 100, MaxHeight 1040 gives 1200 > 1040, so
                // Height becomes 940.
                if (Height + AdditionalSpaceY > MaxHeight)
                {
                    this.Height = MaxHeight - AdditionalSpaceY;
                }

                if (Width > MaxWidth)
                {
                    this.Width = MaxWidth;
                }
            };
        }

        protected virtual void restoreSettings()
        {
            amgui.uiproperties.UiProperties.restore(this);
        }

        void AmFormBase_Resize(object sender, EventArgs e)
        {
            // Resize fires on every drag, so properties are saved only when the window is
            // minimised, maximised or restored.
            if (lastWindowState != WindowState)
            {
                amgui.uiproperties.UiProperties.store(this);
                lastWindowState = WindowState;
            }
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            WinApi.SetForegroundWindow(Handle);
        }
    }
}
