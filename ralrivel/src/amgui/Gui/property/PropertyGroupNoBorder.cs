/*
 * Hosts a vertical stack of child controls inside an inner Content panel that stretches with this
 * control's width. addControl places each new child directly below the last one, then grows the
 * panel and this control's client height to fit. The ClientSizeChanged handler widens the panel
 * and every child whenever the client area changes. getPropertyName builds a dotted name from the
 * caller's prefix and the attached MetaPropertyInfo.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace amgui.Gui.property
{
    public class PropertyGroupNoBorder : UserControl, dradevex.IPropertyGetName
    {
        public PropertyGroupNoBorder()
        {
            InitializeComponent();

            // Children keep their own heights and take the panel's client width minus
            // xOffsetRight, so a 487-pixel panel gives 477-pixel-wide rows.
            this.ClientSizeChanged += (sender, e) =>
            {
                Content.Size = new Size(this.ClientRectangle.Width - Content.Location.X, Content.Height);

                foreach (Control c in Content.Controls)
                {
                    c.Size = new Size(Content.ClientSize.Width - xOffsetRight, c.Height);
                }
            };
            this.AutoScroll = true;

        }

        private const int xOffsetLeft = 0;
        private const int xOffsetRight = 10;
        private const int yDistance = 5;
        private const int SpaceBetweenRows = 5;

        /// <summary>
        /// Relies on Controls.Add appending, so the last entry in the collection is the lowest row
        /// on the panel.
        /// </summary>
        private Control LastControl
        {
            get
            {
                if (Content.Controls.Count == 0)
                {
                    return null;
                }
                else
                {
                    return Content.Controls[Content.Controls.Count - 1];
                }
            }
        }

        public MetaPropertyInfo MetaPropertyInfo { get; set; }

        /// <summary>
        /// With no children the first row starts at SpaceBetweenRows; otherwise a row at y 5 with
        /// height 20 puts the next one at 5 + 20 + 5 = 30.
        /// </summary>
        private int NextYLocation
        {
            get
            {
                Control lastControl = LastControl;

                if (lastControl != null)
                {
                    return lastControl.Location.Y + lastControl.Height + SpaceBetweenRows;
                }
                else
                {
                    return SpaceBetweenRows;
                }
            }
        }

        public void addControl(String labelText, Control control)
        {
            // Only the y position is set here; the width comes later from the ClientSizeChanged
            // handler.
            control.Location = new Point(0, NextYLocation);
            Content.Controls.Add(control);

            Label label = new Label();
            label.Text = labelText;
            int labelWidth = label.Width + SpaceBetweenRows;

            // Read after the Add, so NextYLocation already counts the new child and the panel ends
            // one gap below it. Setting ClientSize then raises ClientSizeChanged when the height
            // actually changes, and that handler sizes the new child's width.
            Content.Height = NextYLocation;
            this.ClientSize = new Size(this.ClientSize.Width, Content.Height + SpaceBetweenRows );
        }

        /// <summary>
        /// Returns null when no MetaPropertyInfo has been assigned; otherwise parent "a" with name
        /// "b" gives "a.b".
        /// </summary>
        public string getPropertyName(string parentName)
        {
            if (this.MetaPropertyInfo != null)
            {
                return parentName + "." + this.MetaPropertyInfo.Name;
            }
            else
            {
                return null;
            }
        }

        #region Vom Komponentenbersicht generierter Code

        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode fr die Designeruntersttzung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor gendert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.Content = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            //
            // Content
            //
            this.Content.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.Content.Location = new System.Drawing.Point(0, 0);
            this.Content.Name = "Content";
            this.Content.Size = new System.Drawing.Size(487, 176);
            this.Content.TabIndex = 6;
            //
            // PropertyGroupNoBorder
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.Controls.Add(this.Content);
            this.Name = "PropertyGroupNoBorder";
            this.Size = new System.Drawing.Size(487, 261);
            this.ResumeLayout(false);

        }


        /// <summary>
        /// Inner panel that owns all rows; addControl sets its height and the ClientSizeChanged
        /// handler sets its width.
        /// </summary>
        private System.Windows.Forms.Panel Content;
        #endregion

        #endregion
    }
}
