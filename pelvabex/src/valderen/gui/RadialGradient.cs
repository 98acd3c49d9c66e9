/*
 * A Shader whose constructor keeps none of its arguments and whose getBrush returns null for every
 * size.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using java.lang;
using Shader = pelvabex.gui.Shader;

namespace valderen.gui {
	public class RadialGradient : Shader {
			public RadialGradient(float x1, float y1, float radius, int[] colors, float[] positions) {
			}

			public override Brush getBrush(int width, int height) {
				return null;
			}
	}
}
