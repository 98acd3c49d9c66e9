/*
 * Shows the editor for one object as controls stacked vertically in a scrolling area. Assigning
 * SelectedObject builds a MetaPropertyInfo for the object and asks PropertyViewTypeManager for a
 * matching control. That control is appended below any existing ones, and assigning null removes
 * all children. Every child stays as wide as the client area minus the left and right offsets,
 * both when it is inserted and on each ClientSizeChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace amgui.Gui.property
{
    public class PropertyView : UserControl
    {
        private const int xOffsetLeft = 5;
        private const int xOffsetRight = 5;
        private const int yDistance = 5;
        private Object selectedObject;

        public PropertyView()
        {
            InitializeComponent();

            this.ClientSizeChanged += (sender, e) =>
            {
                foreach (Control c in this.Controls)
                {
                    adjustSize(c);
                }
            };
        }

        /// <summary>
        /// Keeps the control's height and sets its width to the client width minus 10, e.g. 657 for
        /// a 667-pixel-wide client area.
        /// </summary>
        private void adjustSize(Control ctrl)
        {
            ctrl.Size = new Size(this.ClientSize.Width - xOffsetLeft - xOffsetRight, ctrl.Height);
        }

        /// <summary>
        /// Taken from the end of Controls, which is the most recently added editor because Add
        /// appends.
        /// </summary>
        private Control LastControl
        {
            get
            {
                if (this.Controls.Count == 0)
                {
                    return null;
                }
                else
                {
                    return this.Controls[this.Controls.Count - 1];
                }
            }
        }

        /// <summary>
        /// An empty view gives yDistance (5); otherwise the result is the last control's bottom
        /// edge plus 5.
        /// </summary>
        private int NextYLocation
        {
            get
            {
                Control lastControl = LastControl;

                if (lastControl != null)
                {
                    return lastControl.Location.Y + lastControl.Height + yDistance;
                }
                else
                {
                    return yDistance;
                }
            }
        }

        public object SelectedObject
        {
            get { return selectedObject; }
            // A new non-null value does not remove earlier editors, so successive assignments
            // stack downward; only null clears the view.
            set
            {
                selectedObject = value;
                
                if (selectedObject != null)
                {
                    MetaPropertyInfo pMetaPropertyInfo = MetaPropertyInfo.create(selectedObject);
                    // When the manager returns null for this metadata, nothing is added and the
                    // view is left unchanged.
                    Control control = PropertyViewTypeManager.Instance.createControl(pMetaPropertyInfo);

                    if (control != null)
                    {
                        // The position is computed before Add, so NextYLocation still measures
                        // from the previous last control.
                        control.Location = new Point(xOffsetLeft, NextYLocation);
                        adjustSize(control);
                        this.Controls.Add(control);
                    }
                }
                else
                {
                    this.Controls.Clear();
                }
            }
        }

        #region Vom Komponentenübersicht generierter Code

        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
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
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PropertyView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Name = "PropertyView";
            this.Size = new System.Drawing.Size(667, 455);
            this.ResumeLayout(false);
        }

        #endregion

        #endregion
    }
}
