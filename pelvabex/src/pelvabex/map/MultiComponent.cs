/*
 * A container component that passes sizing, drawing, updates, keys and pointer events on to its
 * child components. Drawing runs in insertion order, so later children paint on top, while input
 * runs from the last child back, so the topmost gets the first chance; the first child that
 * reports the event handled stops the search. A disabled container draws nothing and takes no
 * input, though update still reaches every child.
 */
using java.util;
using javax.microedition.lcdui;
using pelvabex.gui;

namespace pelvabex.map
{
	/// <summary>
	/// A screen component made of other components (buttons, bars): it draws them after itself
	/// and hands keys and pointer events to them, the last added first, until one takes them.
	/// </summary>
	public abstract class MultiComponent : java.lang.ObjectJava, Component
	{
		public Vector<Component> mComponents = new Vector<Component>();
		public bool mEnabled = true;
		public int mLastWidth;
		public int mLastHeight;

		public virtual void addComponent(Component c)
		{
			// A component added twice is kept once, so it is neither drawn nor asked twice.
			if (!mComponents.contains(c))
			{
				mComponents.addElement(c);
			}
		}

		public virtual void removeComponent(Component c)
		{
			mComponents.removeElement(c);
		}

		/// <summary>Lays the components out again in the last known size.</summary>
		public virtual void initSize()
		{
			// Both sizes are zero until the two-argument form has run once.
			initSize(mLastWidth, mLastHeight);
		}

		public virtual void initSize(int width, int height)
		{
			mLastWidth = width;
			mLastHeight = height;
			for (int i = 0; i < mComponents.size(); i++)
			{
				mComponents.elementAt(i).initSize(width, height);
			}
		}

		public virtual bool draw(Graphics g)
		{
			if (!isEnabled())
			{
				return false;
			}
			bool drawn = false;
			for (int i = 0; i < mComponents.size(); i++)
			{
				Component c = mComponents.elementAt(i);
				if (c.isEnabled())
				{
					// Every enabled child draws even after one returned true; the result is true
					// if any of them drew.
					drawn |= c.draw(g);
				}
			}
			return drawn;
		}

		/// <summary>The result of the first component that takes the key, else -1.</summary>
		public virtual int keyAction(int key, int key_code)
		{
			if (isEnabled())
			{
				for (int i = mComponents.size() - 1; i >= 0; i--)
				{
					Component c = mComponents.elementAt(i);
					if (c.isEnabled())
					{
						int r = c.keyAction(key, key_code);
						// -1 means the child did not take the key; any other value ends the search
						// and is passed on.
						if (r != -1)
						{
							return r;
						}
					}
				}
			}
			return -1;
		}

		public virtual string getTxt()
		{
			return null;
		}

		public virtual void update()
		{
			// Unlike drawing and input, this ignores both the container's and the children's
			// enabled state.
			for (int i = 0; i < mComponents.size(); i++)
			{
				mComponents.elementAt(i).update();
			}
		}

		public virtual bool pointerPressed(int x, int y)
		{
			if (isEnabled())
			{
				for (int i = mComponents.size() - 1; i >= 0; i--)
				{
					Component c = mComponents.elementAt(i);
					if (c.isEnabled() && c.pointerPressed(x, y))
					{
						return true;
					}
				}
			}
			return false;
		}

		public virtual bool pointerReleased(int x, int y)
		{
			if (isEnabled())
			{
				for (int i = mComponents.size() - 1; i >= 0; i--)
				{
					Component c = mComponents.elementAt(i);
					if (c.isEnabled() && c.pointerReleased(x, y))
					{
						return true;
					}
				}
			}
			return false;
		}

		public virtual bool pointerDragged(int x, int y)
		{
			if (isEnabled())
			{
				for (int i = mComponents.size() - 1; i >= 0; i--)
				{
					Component c = mComponents.elementAt(i);
					if (c.isEnabled() && c.pointerDragged(x, y))
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// The two-point pointer forms are not passed on to the children.
		/// </summary>
		public virtual void pointerPressed(int x1, int y1, int x2, int y2)
		{
		}

		public virtual void pointerReleased(int x1, int y1, int x2, int y2)
		{
		}

		public virtual void pointerDragged(int x1, int y1, int x2, int y2)
		{
		}

		public virtual void setEnabled(bool en)
		{
			mEnabled = en;
		}

		public virtual bool isEnabled()
		{
			return mEnabled;
		}
	}
}
