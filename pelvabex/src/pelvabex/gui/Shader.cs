using System.Drawing;

namespace pelvabex.gui
{
/// <summary>
/// represents a shader preset.
/// </summary>
public abstract class Shader
{
	/// <summary>
	/// repeats the image if the image is smaller than the clipping size.
	/// </summary>
	public const int CLAMP = 1;
	
	/// <summary>
	/// Builds a brush sized for the given area.
	/// </summary>
	public abstract System.Drawing.Brush getBrush(int width, int height);
}
}
