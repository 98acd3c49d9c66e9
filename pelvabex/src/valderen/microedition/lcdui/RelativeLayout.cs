/*
 * Panel that reruns RelativeLayoutWidthCalculation over all its child controls, using Weights,
 * whenever its size changes. The calculator is given three static adapters: one reads a control's
 * frame from its location and size, one writes a computed frame back, and one gets minimal sizes
 * from MinimalInfoHelper.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Drawing;

namespace valderen.microedition.lcdui {
    public class RelativeLayout : System.Windows.Forms.Panel {
        private RelativeLayoutWidthCalculation<Control> layouter = new RelativeLayoutWidthCalculation<Control> (getFrameOfView, applyFrameToView, getMinimalSize); 

        public RelativeLayout() {
            Size = new System.Drawing.Size (10, 10);
        }

        protected override void OnSizeChanged (EventArgs e) {
            base.OnSizeChanged (e);
            layouter.layoutViews (this, new PointF(0,0), new PointF(0,0), this.Controls.OfType<Control>().ToArray<Control>(), Weights);
        }

        private static SizeF getMinimalSize (Control ctrl) {
            return MinimalInfoHelper.getMinimalWidth (ctrl);
        }
        private static RectangleF getFrameOfView (Control ctrl) {
            return new RectangleF (ctrl.Location,ctrl.Size);
        }
        private static void applyFrameToView (Control ctrl, RectangleF frame) {
            // The int casts truncate toward zero, so a frame at x 12.9 and width 40.7 lands at
            // pixel 12 with width 40.
            ctrl.Location = new Point ((int)frame.Location.X,(int)frame.Location.Y);
            ctrl.Size = new Size ((int)frame.Size.Width,(int)frame.Size.Height);
        }

        public int[] Weights { get; set;}
    }
}
