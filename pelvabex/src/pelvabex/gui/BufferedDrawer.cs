/*
 * Paints a subclass's content through the abstract draw, either directly or from cached off-screen
 * images when the static DrawBuffered switch is on. The cache is built on the first buffered call
 * and reused until reset. drawChecked ties the cache to a watcher object and drops it whenever the
 * watcher changes, so callers pass something that changes whenever the content does.
 */
using System;
using java.lang;
using javax.microedition.lcdui;
using java.util;
using java.io;

namespace pelvabex.gui
{
	public abstract class BufferedDrawer : java.lang.ObjectJava
	{
		public BufferedDrawer(bool useSelectedImage)
		{
			this.UseSelectedImage = useSelectedImage;
		}
		public static bool DrawBuffered;
		public javax.microedition.lcdui.Image BufferedImageNormal;
		public javax.microedition.lcdui.Image BufferedImageSelected;
		public bool UseSelectedImage;
		public object ChangeWatcher;

		public virtual void reset()
		{
			this.BufferedImageNormal = null;
			this.BufferedImageSelected = null;
		}

		public virtual void drawChecked(object changeWatcher, bool selected, javax.microedition.lcdui.Graphics graphics, int x, int y, int width, int height)
		{
			// A null watcher on either side always resets, so passing null rebuilds the images on
			// every call.
			if (this.ChangeWatcher == null
				|| changeWatcher == null
				|| !this.ChangeWatcher.Equals(changeWatcher))
			{
				this.reset();
				this.ChangeWatcher = changeWatcher;
			}

			this.draw(selected, graphics, x, y, width, height);
		}

		public virtual void draw(bool selected, javax.microedition.lcdui.Graphics graphics, int x, int y, int width, int height)
		{
			try
			{
				if (!DrawBuffered)
				{
					this.draw(x, y, selected, graphics);
				}
				else
				{
					javax.microedition.lcdui.Image normal = this.BufferedImageNormal;
					javax.microedition.lcdui.Image select = this.BufferedImageSelected;

					// The images take the width and height of the call that builds them, and later
					// calls with other sizes reuse them until reset.
					if (normal == null)
					{
						normal = javax.microedition.lcdui.Image.createImage(width, height);
						draw(0, 0, false, normal.getGraphics());

						if (UseSelectedImage)
						{
							select = javax.microedition.lcdui.Image.createImage(width, height);
							draw(0, 0, true, select.getGraphics());
						}

						this.BufferedImageNormal = normal;
						this.BufferedImageSelected = select;
					}

					if (selected &&
						select != null)
						graphics.drawImage(select, x, y, 5);
					else
						graphics.drawImage(normal, x, y, 5);
				}
			}
			catch (System.Exception)
			{
				// A failure while creating or drawing the images drops both caches, so the next
				// buffered call rebuilds them.
				this.BufferedImageNormal = null;
				this.BufferedImageSelected = null;
			}
		}

		public abstract void draw(int x, int y, bool selected, javax.microedition.lcdui.Graphics graphics);
	}
}
