using pelvabex.gui;
using javax.microedition.lcdui;
using shared.valderen.microedition.lcdui;
using shared.valderen.util;
using java.lang;
using valderen.platform;

namespace pelvabex.mainmenu
{
	/// <summary>
	/// Base for menu items drawn in a tree; draw positions are relative to the parent, and
	/// mLastDrawX/Y hold the offset passed to the last draw so hit tests can work in screen
	/// coordinates.
	/// </summary>
	public abstract class WmRenderObject : ObjectJava
	{
		public int mX, mY;

		// don't draw if true
		public bool mHidden;

		// if false, no keyAction or pointerPressed
		public bool mEnabled;

		public Style mStyle;

		// used for scrolling in y-axis
		public int mHeight;
		// used for scrolling in y-axis
		public int mWidth;

		public int mMaxHeight;

		// used for pointerPressed
		public int mLastDrawX;
		// used for pointerPressed
		public int mLastDrawY; 

		public Font mFont;

		// parent component/container
		public WmRenderObjectCollection mParent; 

		

		public abstract void draw(int x, int y, Graphics g);
		
		// return 0 if key not found or component not enabled; > 0 if key found; used for updating action component
		public abstract int keyAction(int key);
		
		private void initMembers() 
		{
			mEnabled = true;
			mHeight = 0;
			mWidth = 0;
			mMaxHeight = 0;
			mLastDrawX = 0;
			mLastDrawY = 0;
			mParent = null;
		}
		
		public WmRenderObject()
		{
			initMembers();
		}
		
		
		/// <summary>
		/// An item whose height was never set takes the max height as its height, so a later
		/// getHeight returns that value.
		/// </summary>
		public virtual void setMaxHeight( int height ) { mMaxHeight = height;
		if ( mHeight == 0 ) mHeight = mMaxHeight;}
		
		
		public virtual int getPosX() { return mX; }
		public virtual int getPosY() { return mY; }

		public virtual void setStyle( Style s ) { mStyle = s; }
		public virtual Style getStyle() { return mStyle; }

		// pseudo function
		public virtual bool pointerPressed(int x, int y) { return false; }

		/// <summary>
		/// Returns mHeight capped by mMaxHeight; a max height of zero or less means no cap.
		/// </summary>
		public virtual int getHeight() 
		{
			if ( mMaxHeight > 0 && mMaxHeight < mHeight )
				return mMaxHeight;
			else
				return mHeight ;
		}
		
		
		/// <summary>
		/// Tests against the full mHeight, unlike containsDraw, so it can report hits below the
		/// visible, capped area.
		/// </summary>
		public virtual bool contains( int x, int y )
		{
			return 
			(
				mX + mLastDrawX <= x && 
				x <= mX + mLastDrawX + mWidth && 
				mY + mLastDrawY <= y && 
				y <= mY + mLastDrawY + mHeight
			);
		}


		/**
		 * Checks whether the given pos is inside this node's bounds
		 * using x,y, and the node's width, height, and mMaxHeight properties in order to
		 * limit the height of the bounds.
		 * @return true if this node conatins the given pos
		 */
		public virtual bool containsDraw(int x, int y)
		{
			return (
				mX + mLastDrawX <= x && 
				x <= mX + mLastDrawX + mWidth && 
				mY + mLastDrawY <= y && 
				y <= mY + mLastDrawY + getHeight() // this method takes care of mMaxHeight while mHeight is absolute height
			);
		}
		
		
		// use this method only to draw the root objects
		// the coordinates of any child are relative to its parent component
		public virtual void draw(Graphics g)
		{
			draw(0,0,g);
		}

		// used for items which may be enabled or disabled
		public virtual void makeActionComponent() {
			 // Does nothing for a root item, since there is no parent to record the action
			 // component in.
			 if ( mParent != null ) mParent.setActionComp( this);
		}

		// used for items which may be enabled or disabled
		public virtual bool isActionComponent() {
			 return mParent != null && mParent.getActionComp() == this;
		}

		public virtual void setEnabled(bool en) { mEnabled = en; }

		public virtual bool isEnabled() { return mEnabled; }

		public virtual void setHidden(bool en) { mHidden = en; }
		public virtual bool isHidden() { return mHidden; }

	}


	/**
	 * This class can hold children of class WmRenderObject. 
	 */
	public class WmRenderObjectCollection : WmRenderObject 
	{
		/// <summary>
		/// Holds the children; each one is drawn relative to this collection's position plus its
		/// scroll offset.
		/// </summary>
		public pelvabex.util.VectorNS 					mChildren;
		public WmRenderObject				mActionComponent;
		
		public int mScrollPosX, mScrollPosY;
		
		// start and end index of mChildren which are not dumbed
		public int mStartItem, mEndItem;
		/// <summary>
		/// Static, so every collection shares one screen size, refreshed on construction and on
		/// each draw.
		/// </summary>
		public static int mH = 0;
		public static int mW = 0;
		

		private void initMembers() 
		{
			mChildren = new pelvabex.util.VectorNS();
		}
		
		/// <summary>
		/// Returned by getChild(string) when nothing matches, so callers can chain calls without a
		/// null check.
		/// </summary>
		public static WmRenderObject mDummyObject = new DummyRenderObject(); 
		
		public class DummyRenderObject : WmRenderObject
		{
			public DummyRenderObject() { }
			public override void draw(int x, int y, Graphics g) {	}
			public override int keyAction(int key) { return 0; }
		}
		
		
		public WmRenderObjectCollection()
		{
			initMembers();
			
			mW = GuiMaster.This.getWidth();
			mH = GuiMaster.This.getHeight();
		}



		public virtual void setStartItem( int item ) {
			if ( item < 0 )
				mStartItem = 0;
			else
				mStartItem = item;
		}
		
		
		
		public virtual void setEndItem( int item ) {
			// Clamps to the last index; with no children this sets mEndItem to -1.
			int end_item =  mChildren.size() - 1;
			
			if ( item >= end_item )
				mEndItem = end_item;
			else
				mEndItem = item;
		}

		// return number of children excluding hidden
		public virtual int size() {
			object[] children = mChildren.getAllElements();
			int len = mChildren.size();
			int ret = 0;
			for (int i = 0; i < len; i++) {
				WmRenderObject child = (WmRenderObject)children[i]; 
				
				if ( child != null && child.isHidden() == false )
					ret++;
			}
			return ret;
		}
		
		// item_nr (also called idx) is nr (0,1,...) of visible items 
		public virtual WmRenderObject getChild(int item_nr) {
			object[] children = mChildren.getAllElements();
			int len = mChildren.size();
			int ret = 0;
			for (int i = 0; i < len; i++) {
				WmRenderObject child = (WmRenderObject)children[i]; 
				
				if ( child != null && child.isHidden() == false ) {
					if ( item_nr == ret ) {
						return child;
					}
					ret++;
				}
			}
			return null;
		}

		
		// get component by its accesor text
		public virtual WmRenderObject getChild(string text) 
		{
			int len = mChildren.size();
			for (int i = 0; i < len; i++) {
				WmRenderObject child = (WmRenderObject) mChildren.elementAt(i); 
				if ( child != null && child.ToString().Equals( text ) )
					return child;
			}
			// Never returns null; a failed lookup gives the shared dummy, whose draw and keyAction
			// do nothing.
			return mDummyObject;
		}
		
		
		public override void setStyle( Style s ) { mStyle = s; }
		public override Style getStyle() { return mStyle; }

		// same as add( child, false);
		public virtual void add(WmRenderObject child ) 
		{
			add( child, false);
		}

		public virtual void add(WmRenderObject child, bool top ) 
		{
			// Removing first keeps the child from appearing twice when it is added again, and lets
			// add(child, true) move an existing child to the front.
			mChildren.removeElement(child);
			if ( top ) mChildren.insertElementAt(child,0);
			else mChildren.addElement(child);
				
			child.mParent = this;
			// The child inherits this collection's current style, so a later setStyle on the
			// collection does not reach children already added.
			child.setStyle( mStyle);
		}
		
		
		public virtual void removeAll() {
				mChildren.removeAllElements();
		}
		
		
		public virtual bool remove(object o) {
			return mChildren.removeElement(o);
		}
		
		public virtual bool contains(object o) {
			return mChildren.contains(o);
		}
		
		

		public override void draw(int x, int y, Graphics g) 
		{	
			// Recorded before the enabled check, so hit tests see the latest position even while
			// this collection is disabled.
			mLastDrawX = x;
			mLastDrawY = y;
			
			mW = GuiMaster.This.getWidth();
			mH = GuiMaster.This.getHeight();
				
			if ( isEnabled() == false ) 
				return;
			
			object g_tmp = g;
			IGraphicsEx g_text = null;
			if ( g_tmp is IGraphicsEx )
				g_text = (IGraphicsEx)g_tmp;

			int clip_x = g.getClipX();
			int clip_y = g.getClipY();
			int clip_w = g.getClipWidth();
			int clip_h = g.getClipHeight();
			
			// A height or width of zero falls back to the current clip size, so an unsized
			// collection fills the clip.
			int h = getHeight();
			int new_width = mWidth > 0 ? mWidth : clip_w;
			int new_height = h > 0 ? h : clip_h;
			
			// deactivates clipping (for iPhone)
			bool clip_active = true;

			if ( g_text != null ) {
				if (Platform.Instance.isIphone()) {
					// for IPhone: if we set a clip, the original bitmaps in menu will be brigther 
					// in the points of other menus, hence we don't set a clip while an animation is running
					clip_active = GuiMaster.getInstance().mLayerCanvas.mAnimationRunning == null;
				}
				g_text.saveState();
			}
			
			// The clip is cut at the layer height mH; for example y = 400 with a height of 300 and
			// mH = 600 gives a clip height of 200.
			if ( clip_active ) {
				int top_y = y + mY;
				if ( (new_height + top_y) > mH ) // mH is the height of the Layer here
					new_height = mH - top_y;
			
				g.setClip(x + mX, top_y, new_width, new_height);
			}
			
			x = x + mX + mScrollPosX;
			y = y + mY + mScrollPosY;
			
			// print all children into the clip area (members of vector mChildren)
			int len = (mEndItem > 0) ? mEndItem+1 : mChildren.size();
			for (int i = mStartItem; i < len; i++) {
				WmRenderObject child = getChild(i); 
				if ( child != null && child.isHidden() == false ) 
					child.draw(x,y,g); 
			}
			
			// When the graphics object can save its state, restoring that state also restores the
			// clip; otherwise the clip saved above is set back by hand.
			if ( g_text != null ) {
				g_text.restoreState();
			}
			else if ( clip_active )
			{
				g.setClip( clip_x, clip_y, clip_w, clip_h ); // set original clip area
			}
		}
		
		
		
		
		// return 0 if key not found or component not enabled; > 0 if key found; used for updating action component
		public override int keyAction( int key) 
		{
			int ret = 0;
			
			if ( isEnabled() ) 
			{
				int len = mChildren.size();
				
				for (int i = 0; i < len ; i++) 
				{
					WmRenderObject child = (WmRenderObject)mChildren.elementAt(i);
					ret += child.keyAction(key);
				}
			}	
			
			return ret;
		}
		
		
		public virtual void setActionComp(WmRenderObject c) {
			// The action component is always made visible.
			if ( c != null )
				c.setHidden( false);
			mActionComponent = c;
		}
		
		public virtual WmRenderObject getActionComp() { 
			return mActionComponent; 
		}

		
		public override void setEnabled(bool en) {
			base.setEnabled(en);
			// Resets the index through a hook that does nothing here and is meant to be overridden
			// by subclasses.
			initIdx( -1 );
		}
		
		public virtual void initIdx( int idx ) {}
	}
}
