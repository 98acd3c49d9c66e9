/*
 * Serves as the base class for map overlay components that share one static viewport. That
 * viewport holds the screen size and center, the map size, the top-left anchor and the edge
 * offsets. Every instance registers itself in a static list. The static init updates the shared
 * geometry and calls initSize on each registered adapter. setLocation clamps a map pixel, turns it
 * into an anchor plus offsets and passes them to setAnchor. setAnchor stores them and
 * anchorChanged copies them to the other enabled adapters that follow the map anchor. A scale
 * above 1 zooms coordinates about the screen center, and finalize removes an instance from the
 * list on Android only.
 */
using System;
using javax.microedition.lcdui;
using javax.microedition.midlet;
using java.util;
using pelvabex.gui;
using pelvabex.map.descriptor;
using valderen.platform;
using shared.valderen.location;
using shared.valderen.util;
using pelvabex.location;
using shared.valderen.microedition.lcdui;
using pelvabex.apps.common;

namespace pelvabex.map {
	public abstract class MapComponentAdapter : java.lang.ObjectJava,MapComponent,pelvabex.gui.Component
	{
		public bool mEnabled;

		public int mScale;
		public static bool mColorSwitch=true;
		public static bool mQuatTiled;
		public static bool mMuliQuatTiled;
		/// <summary>
		/// These statics are shared by every adapter, so a change made through one instance is seen
		/// by all of them.
		/// </summary>
		public static int mHeight;
		public static int mWidth;
		public static int mOffset;

		public static int mXCenter;
		public static int mYCenter;

		/// <summary>
		/// The top-left map pixel of the view as set by setLocation. mXOffset and mYOffset hold how
		/// far the view would reach past the top or left map edge.
		/// </summary>
		public static int mXAnchor;
		public static int mYAnchor;

		public static int mXOffset;
		public static int mYOffset;
		public static int mMapHeight;
		public static int mMapWidth;
		public static float mDistProPx;
		public static Vector<object> mMapComponentAdapters;
		/// <summary>
		/// Per-instance copies of the shared anchor and offsets. anchorChanged compares them with
		/// the shared values to decide which adapters need updating.
		/// </summary>
		public int mDIST ;
		public int mX;
		public int mY;
		public int mXOff;
		public int mYOff;
		public static int mNavYOffset;
		public static bool mIsShown;
		public IMapComponentHost mMapComponentHost;
		public GraphicsScaleAdapter mGraphicsScaleAdapter;
		public static bool mXEnd;
		public static bool mYEnd;
		public static int mCurLocId;
		public static bool mHasValidAnchor=true;
		public static MapDescriptor mDesc;
		void initMembers(){
			mScale=1;
			this.mDIST = MIDlet.dpToPx(6);
			mGraphicsScaleAdapter=null;
		}
        
		public virtual bool draw(Graphics g,bool hasRotation) {
			return false;
		}
		/// <summary>
		/// Returns g unchanged unless setDrawingScaleImpl has created a scale adapter.
		/// </summary>
		public virtual Graphics getScaledGraphics(Graphics g){
			if(mGraphicsScaleAdapter==null) return g;
			mGraphicsScaleAdapter.setTargetGraphics(g);
			return mGraphicsScaleAdapter.asGraphics();
		}
		/// <summary>
		/// The scale adapter is only created on iPhone. On other platforms the scale is ignored and
		/// getDrawingScaleImpl stays at 1.
		/// </summary>
		public virtual void setDrawingScaleImpl(float scale) {
			if(valderen.platform.Platform.Instance.isIphone()) {
				if(mGraphicsScaleAdapter==null) mGraphicsScaleAdapter=new GraphicsScaleAdapter();
				mGraphicsScaleAdapter.ScaleFactor=scale;
			}
		}
		public virtual float getDrawingScaleImpl() {
			if(mGraphicsScaleAdapter==null)return 1f;
			return mGraphicsScaleAdapter.ScaleFactor;
		}
		public virtual bool useMapAnchor() {return false;}
		public virtual void setMode(int mode, int value) {}
		public virtual int getMode(int mode) {return -1;}
		/// <summary>
		/// Returns true only when both offsets are nonzero.
		/// </summary>
		public virtual bool hasOffset() {
			return mYOffset != 0 && mXOffset != 0;
		}
		public abstract int keyAction(int key, int key_code);
		public virtual bool isLoading() {return false;}
		public virtual void initSize() {
		}
		/// <summary>
		/// Only stores the size; it does not recompute the center or notify any adapter.
		/// </summary>
		public static void init(int w,int h){
			mHeight=h;
			mWidth=w;
		}
		public virtual void initSize(int width,int height) {
			init(width,height);
		}
		/// <summary>
		/// Creates the shared list if needed and adds this instance once.
		/// </summary>
		protected MapComponentAdapter(IMapComponentHost mapComponentHost)
		{
			initMembers();
			mMapComponentHost = mapComponentHost;
			if(mMapComponentAdapters == null)
				mMapComponentAdapters = new Vector<object>();
			if(!mMapComponentAdapters.contains(this)) mMapComponentAdapters.addElement(this);
		}
		/// <summary>
		/// Constructor
		/// </summary>
		protected MapComponentAdapter(IMapComponentHost mapComponentHost,MapDescriptor desc)
		{
			initMembers();
			mMapComponentHost = mapComponentHost;
			// Width and height of 0 leave the screen size unchanged. The call still updates the
			// map size from desc and creates the list if needed, then calls initSize on adapters
			// already registered; this instance is added afterwards.
			init(0,0,desc);
			if(!mMapComponentAdapters.contains(this)) mMapComponentAdapters.addElement(this);
		}
		public virtual IMapComponentHost getMapComponentHost(){
			return mMapComponentHost;
		}
		public virtual void setMap(MapDescriptor desc){
			mDesc=desc;
		}
		public static void init(int width, int height, MapDescriptor desc) {
			if(mMapComponentAdapters == null)
				mMapComponentAdapters = new Vector<object>();
			// For a 480 by 800 screen the center is (240, 400), and mOffset, the side difference
			// halved, is 160.
			if(width!=0&&height!=0) {
				mWidth=width;
				mHeight=height;
				mXCenter=mWidth/2;
				mYCenter=mHeight/2;
				mOffset = (mHeight>mWidth)?((mHeight-mWidth)/2):((mWidth-mHeight)/2);
			}
			if(desc != null) {
				// The map is never treated as smaller than the screen; a 300 by 2000 descriptor on
				// that screen gives a 480 by 2000 map.
				mMapHeight=(desc.mMapHeight<mHeight)?mHeight:desc.mMapHeight;
				mMapWidth=(desc.mMapWidth<mWidth)?mWidth:desc.mMapWidth;
			}
			int size = mMapComponentAdapters.size();
			for(int i=0;i<size;i++) {
				MapComponentAdapter d = ((MapComponentAdapter)mMapComponentAdapters.elementAt(i));
				if(d != null) {
					d.initSize();
				}
			}
		}
		/// <summary>
		/// Drops the registry and the shared descriptor. Adapters created after this start a new
		/// list.
		/// </summary>
		public static void initStatic() {
			if(mMapComponentAdapters != null) {
				mMapComponentAdapters.removeAllElements();
				mMapComponentAdapters = null;
				mDesc=null;
			}
		}
		public static void initScale() {
			int size=mMapComponentAdapters.size();
			for(int i=0;i<size;i++) ((MapComponentAdapter)mMapComponentAdapters.elementAt(i)).setScale(1);
		}
		public static bool hasScaleComponent() {
			int size = mMapComponentAdapters.size();
			for(int i=0;i<size;i++) if(((MapComponentAdapter)mMapComponentAdapters.elementAt(i)).hasScale()) return true;
			return false;
		}
		/// <summary>
		/// Skips the update while an exclusive animation runs. The values are copied before
		/// initAnchor because d's own setAnchor calls anchorChanged again. The equality test then
		/// ends that recursion once every listed adapter holds the same anchor and offsets.
		/// </summary>
		public virtual void anchorChanged() {
			lock(this){
				int size = mMapComponentAdapters==null?0:mMapComponentAdapters.size();
				if(size==0) return;
				if(GuiMaster.This!=null && GuiMaster.This.mLayerCanvas.isAnimationExclusive() &&
					GuiMaster.This.mLayerCanvas.isAnimationRunning()) return;
				for(int i = 0; i < size; i++) {
					MapComponentAdapter d=((MapComponentAdapter)mMapComponentAdapters.elementAt(i));
					if(d!=this && d.isEnabled() && d.useMapAnchor()) {
						if( mXAnchor!=d.mX ||
							mYAnchor!=d.mY ||
							mXOffset!=d.mXOff ||
							mYOffset!=d.mYOff ){
							d.mX=mXAnchor;
							d.mY=mYAnchor;
							d.mXOff=mXOffset;
							d.mYOff=mYOffset;
							d.initAnchor();
						}
					}
				}
			}
		}
		public virtual Coordinate getLocation(){return null;}
		public virtual int[] getLocationPixel() {return null;}
		public virtual int[] setLocation(Coordinate point) {return null;}
		public virtual bool setLocation(int x, int y, bool useId) {
			lock(this){
				// Clamps the point to the range 0 to map size and records in mXEnd and mYEnd
				// whether it was cut at the far edge.
				if(x<0) x=0;
				if(y<0) y=0;
				mXEnd=(x>mMapWidth);
				if(mXEnd) x=mMapWidth;
				mYEnd=(y>mMapHeight);
				if(mYEnd) y=mMapHeight;
				int xs = x-mXCenter;
				int ys = y-mYCenter;
				int xe = x+mXCenter;
				int ye = y+mYCenter;
				int xRes = -1;
				int yRes = 0;
				int mapWidth = mMapWidth;
				int mapHeight = mMapHeight;
				int xOff = 0;
				int yOff = 0;
				int width = mWidth;
				int height = mHeight;
				// Quad-tiled mode shortens the map's longer screen axis by mOffset and treats the
				// screen as square, and xOff or yOff later corrects the offsets.
				if(mQuatTiled) {
					if(mHeight > mWidth) {
						mapWidth -= mOffset;
						width = height;
						xOff = mOffset;
					} else {
						mapHeight -= mOffset;
						height = width;
						yOff = mOffset;
					}
				}
				// With a 480 by 800 screen, a 2000 by 2000 map and the point (1000, 1000), the
				// view spans 760 to 1240 and 600 to 1400. That fits inside the map, so the anchor
				// becomes (760, 600).
				if(xs >= 0 && ys >= 0 && xe <= mapWidth && ye <= mapHeight) {
					xRes = xs;
					yRes = ys;
					if(mNavYOffset!=0){
						// Orientation values 4 to 7 each move one axis by plus or minus
						// mNavYOffset. Any other value clears both offsets.
						switch(Compass.getOrientation()){
						case 4:
							mXOffset=0;
							mYOffset=-mNavYOffset;
							break;
						case 7:
							mXOffset=-mNavYOffset;
							mYOffset=0;
							break;
						case 5:
							mXOffset=0;
							mYOffset=mNavYOffset;
							break;
						case 6:
							mXOffset=mNavYOffset;
							mYOffset=0;
							break;
						default:
							mXOffset=0;
							mYOffset=0;
							break;
						}
					}else{
						mXOffset=0;
						mYOffset=0;
					}
				} else if(xs < 0 && ys < 0) {
					xRes = 0;
					yRes = 0;
					mXOffset = xs-xOff;
					mYOffset = ys-yOff;
				} else if(xs < 0) {
					xRes = 0;
					yRes = ys;
					mXOffset = xs-xOff;
					mYOffset = 0;
				} else if(ys < 0) {
					xRes = xs;
					yRes = 0;
					mYOffset = ys-yOff;
					mXOffset = 0;
				} else {
					xRes = xs;
					yRes = ys;
					mXOffset = 0;
					mYOffset = 0;
				}
				// The location id is the XOR of the resulting anchor coordinates.
				if(useId) mCurLocId=(xRes^yRes);
				if(xRes != -1 && setAnchor(xRes, yRes)) return true;
				return false;
			}
		}
		
		/// <summary>
		/// Returns the map x under the screen center, including the edge offset. When the offset is
		/// negative in portrait quad-tiled mode, mOffset is added back.
		/// </summary>
		public virtual int getXLocation() {
			if(mXOffset == 0) return mXAnchor+mXCenter;
			if(mXOffset < 0) {
				if(mHeight > mWidth && mQuatTiled) return mXAnchor+mXCenter+mXOffset+mOffset;
				return mXAnchor+mXCenter+mXOffset;
			}
			return mXAnchor+mXCenter+mXOffset;
		}
		public virtual int getYLocation() {
			if(mYOffset == 0) return mYAnchor+mYCenter;
			if(mYOffset < 0) {
				if(mHeight < mWidth && mQuatTiled) return mYAnchor+mYCenter+mYOffset+mOffset;
				return mYAnchor+mYCenter+mYOffset;
			}
			return mYAnchor+mYCenter+mYOffset;
		}
		public virtual int getXOffset() {
			return mXOff;
		}
		public virtual int getYOffset() {
			return mYOff;
		}
		/// <summary>
		/// Reapplies the current shared anchor and logs any exception instead of throwing it.
		/// </summary>
		public virtual void initAnchor() {
			lock(this){
				try{
					setAnchor(mXAnchor, mYAnchor);
				}catch(Exception e){
					Log.logErrorNoUi("setAnchor faild X:"+mXAnchor+", Y:"+mYAnchor,e);
				}
			}
		}
		/// <summary>
		/// Stores the shared anchor, propagates it to the other adapters and then triggers
		/// smartAnchorChanged if the reticle is on. Always returns true.
		/// </summary>
		public virtual bool setAnchor(int x, int y) {
			lock(this){
				mXAnchor = x;
				mYAnchor = y;
				anchorChanged();
				if(isReticleEnabled()){
					smartAnchorChanged();
				}
				return true;
			}
		}
		public virtual bool isReticleEnabled() {
			return Application.getInstance().getMap() != null && Application.getInstance().getMap().isReticleEnabled();
		}
		public virtual void setAnimation(Animation a) {
			GuiMaster.getInstance().mLayerCanvas.setAnimation(a);
		}
		public static int getXAnchor() {
			if(mXOffset == 0) return mXAnchor;
			if(mXOffset < 0) {
				if(mHeight > mWidth) return mXAnchor+mXOffset+mOffset;
				return mXAnchor+mXOffset;
			}
			return mXAnchor+mXOffset;
		}
		public static int getYAnchor() {
			if(mYOffset == 0) return mYAnchor;
			if(mYOffset < 0) {
				if(mHeight <= mWidth) return mYAnchor+mYOffset+mOffset;
				return mYAnchor+mYOffset;
			}
			
			return mYAnchor+mYOffset;
		}
		public virtual int getWidth() {
			return mMapWidth;
		}
		public virtual int getHeight() {
			return mMapHeight;
		}
		/// <summary>
		/// Screen size in unscaled units; a width of 480 at scale 2 gives 240.
		/// </summary>
		public virtual int getScreenWidth() {
			float sc=getDrawingScaleImpl();
			return (int)(mWidth/sc);
		}
		public virtual int getScreenHeight() {
			float sc=getDrawingScaleImpl();
			return (int)(mHeight/sc);
		}
		public virtual bool pointerPressed(int x, int y) {return false;}
		public virtual bool pointerReleased(int x, int y) {return false;}
		public virtual bool pointerDragged(int x, int y) {return false;}
		public virtual void pointerPressed(int x1,int y1,int x2,int y2) {}
		public virtual void pointerReleased(int x1,int y1,int x2,int y2) {}
		public virtual void pointerDragged(int x1,int y1,int x2,int y2) {}
		public abstract bool draw(Graphics g);
		public virtual void setEnabled(bool en) {
			this.mEnabled=en;
		}
		public virtual bool isEnabled() {
			return mEnabled;
		}
		public virtual int getTxtSlotNr() {
			return 0;
		}
		public abstract string getTxt();
		public virtual void setScale(int scale) {
			// Values of 16 or more are ignored, so the previous scale stays.
			if(scale<16)this.mScale=scale;
		}
		public virtual int getScale() {
			return mScale;
		}
		public virtual bool hasScale() {
			return mScale>1;
		}
		public virtual int transformX(int x) {
			if (mScale > 1)
				return transformXY(x, mWidth);
			return x;
		}
		public virtual int transformY(int y) {
			if (mScale > 1)
				return transformXY(y, mHeight);
			return y;
		}
		/// <summary>
		/// Rewrites the array in place when the scale is above 1 and always returns false.
		/// </summary>
		public virtual bool transform(int[] xy) {
			if (mScale > 1)
			{
				xy[0]=transformXY(xy[0], mWidth);
				xy[1]=transformXY(xy[1], mHeight);
			}
			return false;
		}
		public virtual void update() {}
		public virtual bool isBlockingMode() {
			return false;
		}
		/// <summary>
		/// transformXY already checks mScale, so scaleX and scaleY give the same results as
		/// transformX and transformY.
		/// </summary>
		public virtual int scaleX(int x){
			return transformXY(x, mWidth);
		}
		public virtual int scaleY(int y){
			return transformXY(y, mHeight);
		}	
		public abstract bool setDrawingScale(float scale);
		
		/// <summary>
		/// Zooms about the middle of max_width; with width 480 and scale 2, x = 300 becomes (300 -
		/// 240) * 2 + 240 = 360.
		/// </summary>
		public virtual int transformXY(int xxyy, int max_width) {
			if (mScale > 1)
				return (xxyy - max_width/2)*mScale + max_width/2;
			return xxyy;
		}

		/// <summary>
		/// Removes this adapter from the registry and clears the shared descriptor once no adapters
		/// remain.
		/// </summary>
		public virtual void finalizes() {
			if (mMapComponentAdapters != null) {
				mMapComponentAdapters.removeElement(this);
				if(mMapComponentAdapters.isEmpty()) {
					mDesc=null;
				}
			}
		}

		public override void finalize() {
			// The registry is cleaned up from the finalizer only on Android.
			if(valderen.platform.Platform.Instance.isAndroid()){
				base.finalize();
				finalizes();
			}
        }
		public virtual void moveAnimationFinished(){
			smartAnchorChanged();
		}

		public virtual void smartAnchorChanged(){
		}
		/// <summary>
		/// These helpers accept null and then do nothing, so callers can pass an adapter that may
		/// not exist.
		/// </summary>
		public static void callMoveAnimationFinishedChecked(MapComponentAdapter adapter){
			if(adapter!=null){
				adapter.moveAnimationFinished();
			}
		}
		public static void callSmartAnchorChangedChecked(MapComponentAdapter adapter){
			if(adapter!=null){
				adapter.smartAnchorChanged();
			}
		}
	}
}
