using System.Collections.Generic;
using System.Drawing;

namespace dradevex.gui
{
	/// <summary>
	/// The rectangle overlays of one view: drawn in order, and given the view's mouse.
	/// </summary>
	public class OverlayCollection
	{
		private readonly List<ARectangleOverlay> mOverlays = new List<ARectangleOverlay>();
		private readonly HashSet<ARectangleOverlay> mUnderMouse = new HashSet<ARectangleOverlay>();

		public IOverlaySurface Surface { get; set; }

		public IList<ARectangleOverlay> Overlays
		{
			get { return mOverlays; }
		}

		public void add(ARectangleOverlay overlay)
		{
			overlay.Context = this;
			mOverlays.Add(overlay);
		}

		public virtual void draw(Graphics gr)
		{
			foreach (ARectangleOverlay overlay in mOverlays)
				overlay.draw(gr);
		}

		/// <summary>
		/// Tells the visible overlays the mouse entered or left them; true when one took it.
		/// </summary>
		public bool onMouseMove(int x, int y)
		{
			bool taken = false;
			foreach (ARectangleOverlay overlay in mOverlays)
			{
				bool inside = overlay.visible && overlay.isPointWithinOverlay(new Point(x, y));
				if (inside && mUnderMouse.Add(overlay))
					taken |= overlay.onMouseEnter();
				else if (!inside && mUnderMouse.Remove(overlay))
					taken |= overlay.onMouseLeave();
			}
			return taken;
		}

		/// <summary>
		/// The click goes to each visible overlay until one takes it.
		/// </summary>
		public bool onMouseClick(int x, int y)
		{
			foreach (ARectangleOverlay overlay in mOverlays)
			{
				if (overlay.visible && overlay.onMouseClick(x, y))
					return true;
			}
			return false;
		}
	}
}
