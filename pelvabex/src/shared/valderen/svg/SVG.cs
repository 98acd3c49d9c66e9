using javax.microedition.lcdui;
using shared.valderen.io;
using shared.valderen.util;
using valderen.util;
using java.lang;

namespace shared.valderen.svg
{
	public partial class SVG : ObjectJava
	{
		public Image image;

		public SVG.Rect bounds;

		private void initMembers()
		{
			// limits stays null until setLimits is called.
			limits = null;
		}

		public SVG(Image i, Rect bounds)
		{
			initMembers();
			this.image = i;
			this.bounds = bounds;
		}

		/// <summary>
		/// Sets limits.
		/// </summary>
		public virtual void setLimits(Rect limits)
		{
			this.limits = limits;
		}

		/// <summary>
		/// Return the SVG Bitmap.
		/// </summary>
		/// <returns> The SVG Bitmap. </returns>
		public virtual Image getImage()
		{
			// The image is only logged when null; null is still returned.
			if (image == null)
			{
				Log.println("image is null");
			}
			return image;
		}

		/// <summary>
		/// Return the SVG canvas bounds.
		/// </summary>
		/// <returns> The SVG canvas bounds. </returns>
		public virtual Rect getBounds()
		{
			return bounds;
		}

		/// <summary>
		/// Return the SVG limits.
		/// </summary>
		public virtual Rect getLimits()
		{
			return limits;
		}

		public SVG.Rect limits;

		/// <summary>
		/// Class represents rectangular region on plan. 
		/// </summary>
		public partial class Rect : ObjectJava
		{
			/// <summary>
			///     Create a new rectangular region on the XY plane.
			/// </summary>
			public Rect() : this(0, 0, 0, 0)
			{
			}

			/// <summary>
			///     Create a new rectangular region with given left, top, right, and
			///     bottom coordinates.
			/// </summary>
			public Rect(float left, float top, float right, float bottom)
			{
				// No ordering is enforced, so left > right or top > bottom is accepted.
				this.left = left;
				this.top = top;
				this.right = right;
				this.bottom = bottom;
			}

			/// <summary>
			/// Set this rectangular region to the given left, top, right, bottom
			/// coordinates.
			/// </summary>
			public virtual void set(float left, float top, float right, float bottom)
			{
				this.left = left;
				this.top = top;
				this.right = right;
				this.bottom = bottom;
			}

			/// <summary>
			///     X-axis location of the left line of the region
			/// </summary>
			public float left;

			/// <summary>
			///     Y-axis location of the top line of the region
			/// </summary>
			public float top;

			/// <summary>
			///     X-axis location of the right line of the region
			/// </summary>
			public float right;

			/// <summary>
			///     Y-axis location of the bottom line of the region
			/// </summary>
			public float bottom;
		}
	}
}
