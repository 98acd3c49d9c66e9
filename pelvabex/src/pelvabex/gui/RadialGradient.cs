using System.Drawing;

namespace pelvabex.gui
{
	/// <summary>
	/// Placeholder shader: the constructor ignores its arguments and no brush is produced.
	/// </summary>
	public class RadialGradient : Shader
	{
		public RadialGradient(float x1, float y1, float radius, int[] colors, float[] positions)
		{

		}

		/// <summary>
		/// Returning null tells the caller to fall back to its plain color.
		/// </summary>
		public override Brush getBrush(int width, int height)
		{
			// let the caller paint using the default color
			return null;
		}
	}
}
