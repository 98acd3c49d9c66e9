using System;
using System.Drawing;
using System.Windows.Forms;

namespace valderen.microedition.lcdui {
    /// <summary>
    /// Lays views out side by side in a container: each view gets its minimal width, and the
    /// width left over is shared out by the weights (all equal without weights). Views keep their
    /// height and sit at the top inset. The views are reached through the three functions, so the
    /// calculation serves any kind of view.
    /// </summary>
    public class RelativeLayoutWidthCalculation<T> {
        private readonly Func<T, RectangleF> mGetFrame;
        private readonly Action<T, RectangleF> mApplyFrame;
        private readonly Func<T, SizeF> mGetMinimalSize;

        public RelativeLayoutWidthCalculation(Func<T, RectangleF> getFrame, Action<T, RectangleF> applyFrame, Func<T, SizeF> getMinimalSize) {
            mGetFrame = getFrame;
            mApplyFrame = applyFrame;
            mGetMinimalSize = getMinimalSize;
        }

        /// <summary>
        /// start holds the left and top inset, end the right and bottom one.
        /// </summary>
        public void layoutViews(Control container, PointF start, PointF end, T[] views, int[] weights) {
            if (views.Length == 0) {
                return;
            }
            float width = container.ClientSize.Width - start.X - end.X;
            float minimalSum = 0;
            float weightSum = 0;
            float[] minimal = new float[views.Length];
            for (int i = 0; i < views.Length; i++) {
                minimal[i] = mGetMinimalSize(views[i]).Width;
                minimalSum += minimal[i];
                weightSum += weight(weights, i);
            }
            float free = Math.Max(0, width - minimalSum);
            float x = start.X;
            for (int i = 0; i < views.Length; i++) {
                float w = minimal[i] + (weightSum > 0 ? free * weight(weights, i) / weightSum : 0);
                mApplyFrame(views[i], new RectangleF(x, start.Y, w, mGetFrame(views[i]).Height));
                x += w;
            }
        }

        private static int weight(int[] weights, int i) {
            return weights == null || i >= weights.Length ? 1 : Math.Max(0, weights[i]);
        }
    }
}
