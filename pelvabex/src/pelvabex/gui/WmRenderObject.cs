/*
 * Provides drawable GUI elements that have a position, size, style, visibility and enabled flags,
 * plus a collection element that holds child elements in a VectorNS, draws them and forwards key
 * actions to them. When a collection draws, it records the offset it was given and clips to its
 * own rectangle. It then shifts by its scroll offsets and draws its visible children in the range
 * from mStartItem to mEndItem. Hit tests add an element's own position to the offset recorded at
 * the last draw. Adding a child sets the child's parent and copies the collection's style to it. A
 * parent tracks one action component among its children. The screen size is held in static fields
 * and is refreshed from GuiMaster when a collection is built and on every draw.
 */
using System;
namespace pelvabex.gui
{
	using ObjectJava = java.lang.ObjectJava;
	using VectorNS = pelvabex.util.VectorNS;
	
	using Font = javax.microedition.lcdui.Font;
	using Graphics = javax.microedition.lcdui.Graphics;
	
	using IGraphicsEx = valderen.microedition.lcdui.IGraphicsEx;
	
	public abstract class WmRenderObject:ObjectJava
	{
		public int mX;
		public int mY;
		
		public bool mHidden;
		
		public bool mEnabled;
		
		public Style mStyle;
		public int mHeight;
		public int mWidth;
		
		/// <summary>
		/// A value of 0 means no cap; getHeight only applies this value when it is positive.
		/// </summary>
		public int mMaxHeight;
		
		/// <summary>
		/// Offset from the parent at the last draw; WmRenderObjectCollection.draw sets it, and
		/// contains and containsDraw add it to mX and mY.
		/// </summary>
		public int mLastDrawX;
		
		public int mLastDrawY;
		
		public Font mFont;
		
		public WmRenderObjectCollection mParent;
		// @param	x	x-coordinate of parant
		// @param	y	y-coordinate of parant
		public abstract void  draw(int x, int y, Graphics g);
		// @param	key	actual key or 0 for ""no key"
		public abstract int  keyAction(int key);
		
		
		
		
		private void  initMembers()
		{
			mEnabled = true;
			
			mHeight = 0;
			mWidth = 0;
			mMaxHeight = 0;
			
			mLastDrawX = 0;
			mLastDrawY = 0;
			
			mParent = null;
		}
		
		
		/// <summary>
		/// If no height has been set yet (still 0), the cap also becomes the height.
		/// </summary>
		public virtual void  setMaxHeight(int height)
		{
			mMaxHeight = height;
			if (mHeight == 0)
			{
				mHeight = mMaxHeight;
			}
		}
		
		public virtual int getPosX()
		{
			return mX;
		}
		public virtual int getPosY()
		{
			return mY;
		}
		
		public virtual void  setStyle(Style s)
		{
			mStyle = s;
		}
		public virtual Style getStyle()
		{
			return mStyle;
		}
		
		public virtual bool pointerPressed(int x, int y)
		{
			return false;
		}
		/// <summary>
		/// Returns mHeight capped by mMaxHeight; for example, mHeight 300 with mMaxHeight 200 gives
		/// 200, and mMaxHeight 0 gives 300.
		/// </summary>
		public virtual int getHeight()
		{
			if (mMaxHeight > 0 && mMaxHeight < mHeight)
			{
				return mMaxHeight;
			}
			return mHeight;
		}
		/// <summary>
		/// Both bounds are inclusive and the uncapped mHeight is used; for example, mX 10,
		/// mLastDrawX 5 and mWidth 20 accept x from 15 to 35.
		/// </summary>
		public virtual bool contains(int x, int y)
		{
			if ((mX + mLastDrawX <= x) && (x <= mX + mLastDrawX + mWidth) && (mY + mLastDrawY <= y) && (y <= mY + mLastDrawY + mHeight))
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Same test as contains, but the height is the one capped by getHeight, matching what was
		/// drawn.
		/// </summary>
		public virtual bool containsDraw(int x, int y)
		{
			if ((mX + mLastDrawX <= x) && (x <= mX + mLastDrawX + mWidth) && (mY + mLastDrawY <= y) && (y <= mY + mLastDrawY + getHeight()))
			{
				return true;
			}
			return false;
		}
		
		public virtual void  draw(Graphics g)
		{
			draw(0, 0, g);
		}
		
		public WmRenderObject()
		{
			initMembers();
		}
		
		/// <summary>
		/// Has no effect without a parent; the parent's setActionComp also unhides this element.
		/// </summary>
		public virtual void  makeActionComponent()
		{
			if (mParent != null)
			{
				mParent.setActionComp(this);
			}
		}
		
		public virtual bool isActionComponent()
		{
			return (mParent != null) && (mParent.getActionComp() == this);
		}
		
		public virtual void  setEnabled(bool en)
		{
			mEnabled = en;
		}
		public virtual bool isEnabled()
		{
			return mEnabled;
		}
		
		public virtual void  setHidden(bool en)
		{
			mHidden = en;
		}
		public virtual bool isHidden()
		{
			return mHidden;
		}
	}
	
	public class WmRenderObjectCollection:WmRenderObject
	{
		/// <summary>
		/// Static, so all collections share one value, which each constructor and draw overwrites
		/// from GuiMaster.
		/// </summary>
		public static int mH;
		public static int mW;
		
		public VectorNS mChildren;
		
		public WmRenderObject mActionComponent;
		public int mScrollPosX;
		public int mScrollPosY;
		
		/// <summary>
		/// Positions count only visible children, because draw fetches them through getChild; an
		/// end of 0 or less means "through the last child".
		/// </summary>
		public int mStartItem;
		public int mEndItem;
		
		private void  initMembers()
		{
			mChildren = new VectorNS();
		}
		
		public WmRenderObjectCollection()
		{
			initMembers();
			mW = GuiMaster.This.getWidth();
			mH = GuiMaster.This.getHeight();
		}
		
		public virtual void  setStartItem(int item)
		{
			if (item < 0)
			{
				mStartItem = 0;
				return ;
			}
			mStartItem = item;
		}
		/// <summary>
		/// Clamps to the last index; for an empty list the result is -1, which draw treats like 0.
		/// </summary>
		public virtual void  setEndItem(int item)
		{
			int size = mChildren.size() - 1;
			if (item >= size)
			{
				mEndItem = size;
				return ;
			}
			mEndItem = item;
		}
		
		/// <summary>
		/// Counts only non-null, non-hidden children, so it can be smaller than mChildren.size().
		/// </summary>
		public virtual int size()
		{
			object[] elems = mChildren.getAllElements();
			int ret = 0;;
			for (int i = 0, n = mChildren.size(); i < n; i++)
			{
				WmRenderObject o = (WmRenderObject) elems[i];
				if (o != null && !o.isHidden())
				{
					ret++;
				}
			}
			return ret;
		}
		
		/// <summary>
		/// The index counts only visible children; for example, with [A, hidden B, C], index 1
		/// returns C. Returns null when the index is past the visible count.
		/// </summary>
		public virtual WmRenderObject getChild(int item_nr)
		{
			object[] elems = mChildren.getAllElements();
			int n = mChildren.size();
			int retNum = 0;
			for (int i = 0; i < n; i++)
			{
				WmRenderObject o = (WmRenderObject) elems[i];
				if (o != null && !o.isHidden())
				{
					if (item_nr == retNum)
					{
						return o;
					}
					retNum++;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Shared by every collection and returned by getChild(string) when nothing matches, so
		/// callers get an object that draws nothing and returns 0 from keyAction.
		/// </summary>
		public static WmRenderObject mDummyObject = new DummyRenderObject();
		
		public class DummyRenderObject:WmRenderObject
		{
			public DummyRenderObject()
			{
			}
			
			public override void  draw(int x, int y, Graphics g)
			{
			}
			
			public override int keyAction(int key)
			{
				return 0;
			}
		}
		
		/// <summary>
		/// Matches on each child's ToString, and hidden children are included.
		/// </summary>
		public virtual WmRenderObject getChild(string text)
		{
			for (int i = 0, n = mChildren.size(); i < n; i++)
			{
				WmRenderObject o = (WmRenderObject) mChildren.elementAt(i);
				if (o != null && o.ToString().Equals(text))
				{
					return o;
				}
			}
			return mDummyObject;
		}
		
		public override void  setStyle(Style s)
		{
			mStyle = s;
		}
		public override Style getStyle()
		{
			return mStyle;
		}
		
		
		public virtual void  add(WmRenderObject child)
		{
			add(child, false);
		}
		/// <summary>
		/// Removing the child first keeps it from appearing twice, so adding it again moves it to
		/// the front or back. The style is copied only at add time, because this class's setStyle
		/// does not pass a style on to its children.
		/// </summary>
		public virtual void  add(WmRenderObject child, bool top)
		{
			mChildren.removeElement(child);
			if (top)
			{
				mChildren.insertElementAt(child, 0);
			}
			else
			{
				mChildren.addElement(child);
			}
			child.mParent = this;
			
			child.setStyle(mStyle);
		}
		
		public virtual void  removeAll()
		{
			mChildren.removeAllElements();
		}
		
		// @deprecated use Vector.remove
		public virtual bool remove(object o)
		{
			return mChildren.removeElement(o);
		}
		
		// @deprecated use Vector.contains
		public virtual bool contains(object o)
		{
			return mChildren.contains(o);
		}
		
		/// <summary>
		/// A disabled collection still records its offset but draws nothing.
		/// </summary>
		public override void  draw(int x, int y, Graphics g)
		{
			mLastDrawX = x;
			mLastDrawY = y;
			mW = GuiMaster.This.getWidth();
			mH = GuiMaster.This.getHeight();
			
			if (!isEnabled())
				return ;
			
			object gObj = g;
			IGraphicsEx gEx = null;
			if (gObj is IGraphicsEx)
			{
				gEx = (IGraphicsEx) gObj;
			}
			
			int clipX = g.getClipX(), clipY = g.getClipY(), clipW = g.getClipWidth(), clipH = g.getClipHeight();
			
			int h = getHeight();
			
			int w = 0;
			if (mWidth > 0)
			{
				w = mWidth;
			}
			else
			{
				w = clipW;
			}
			
			int collectionHight = 0;
			if (h > 0)
			{
				collectionHight = h;
			}
			else
			{
				collectionHight = clipH;
			}
			
			// Clipping is skipped when extended graphics are present and an animation is running;
			// extended graphics save and restore their own state, otherwise the original clip is
			// put back by hand.
			bool doClip = true;
			if (gEx != null)
			{
				doClip = GuiMaster.getInstance().mLayerCanvas.mAnimationRunning == null;
				gEx.saveState();
			}
			if (doClip)
			{
				// Trims the clip so it stops at the screen bottom; for example, mH 320 with
				// clipTop 250 and a height of 100 gives 70.
				int clipTop = y + mY;
				if (collectionHight + clipTop > mH)
				{
					collectionHight = mH - clipTop;
				}
				g.setClip(x + mX, clipTop, w, collectionHight);
			}
			
			x = x + mX + mScrollPosX;
			y = y + mY + mScrollPosY;
			
			// The loop bound may exceed the visible count; getChild then returns null and that
			// position is skipped.
			int n = (mEndItem > 0)?(mEndItem + 1):mChildren.size();
			for (int i = mStartItem; i < n; i++)
			{
				WmRenderObject o = getChild(i);
				if (o != null && !o.isHidden())
				{
					o.draw(x, y, g);
				}
			}
			
			if (gEx != null)
			{
				gEx.restoreState();
			}
			else
			{
				if (doClip)
				{
					g.setClip(clipX, clipY, clipW, clipH);
				}
			}
		}
		
		/// <summary>
		/// Sums the results of every child, hidden or not, and returns 0 when disabled.
		/// </summary>
		public override int keyAction(int key)
		{
			int ret = 0;
			if (isEnabled())
			{
				for (int i = 0, n = mChildren.size(); i < n; i++)
				{
					ret += ((WmRenderObject) (mChildren.elementAt(i))).keyAction(key);
				}
			}
			return ret;
		}
		
		/// <summary>
		/// A component that becomes the action component is unhidden; passing null clears the slot.
		/// </summary>
		public virtual void  setActionComp(WmRenderObject c)
		{
			if (c != null)
			{
				c.setHidden(false);
			}
			mActionComponent = c;
		}
		public virtual WmRenderObject getActionComp()
		{
			return mActionComponent;
		}
		
		/// <summary>
		/// Resets the index hook with -1, and initIdx is empty in this class.
		/// </summary>
		public override void  setEnabled(bool en)
		{
			base.setEnabled(en);
			initIdx(- 1);
		}
		
		public virtual void  initIdx(int idx)
		{
		}
	}
}
