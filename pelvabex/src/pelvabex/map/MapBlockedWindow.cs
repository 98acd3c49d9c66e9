/*
 * Shows a blocking overlay over a map whose content is not unlocked, offering a button that opens
 * the product list for the stored license manager and content ids. It has two layouts, chosen by
 * whether a remaining-demo-time provider was given. Without one, a full rounded panel shows the
 * info text and an activate button. With one, only a compact strip around an "Info" button is
 * drawn, and clicking it first explains the demo and its remaining time in a yes/no alert.
 * initSize must run before draw: it creates the button and the text drawer, and draw returns false
 * until then.
 */
using System;
using pelvabex.gui;
using pelvabex.license;
using shared.valderen.lang;
using shared.valderen.geometry;
using shared.valderen.util;
using pelvabex.license.product;
using javax.microedition.midlet;
using valderen.clustering;
using Graphics = javax.microedition.lcdui.Graphics;

namespace pelvabex.map {

	/// <summary>
	/// Derives sizes from the screen only in initSize and paints the panel under the child
	/// components that MultiComponent draws.
	/// </summary>
	public class MapBlockedWindow : MultiComponent {

		public int mWidth;
		public int mHeight;

		public bool mEnabled;

		public int mBorderX;
		public int mBorderY;
		public string mInfo;
		public ContentId[] mContentIds;
		public ILicenseManager mLicMgr;

		public bool mDemo;
		public IFunction0<java.lang.Long> mDemoTimeoutRemaining;

		public Point2d mOffset;

		public BlueButton mBuyProduct;
		public MultilineStringDrawer mText;

		void initMembers(){
			mEnabled=true;
		}

		/// <summary>
		/// Demo mode is derived solely from the provider being non-null, so that one argument
		/// selects the whole layout and the button behaviour.
		/// </summary>
		public MapBlockedWindow(ILicenseManager licMgr, ContentId[] contentIds, string info, IFunction0<java.lang.Long> demoTimeRemainingProvider){
			initMembers();
			mInfo=info;
			mContentIds=contentIds;
			mLicMgr=licMgr;
			mDemoTimeoutRemaining=demoTimeRemainingProvider;
			mDemo=demoTimeRemainingProvider!=null;
		}

		public  virtual void setOffset(Point2d offset) {
			mOffset=offset;
		}
		/// <summary>
		/// returns a formated string like "1min 20sec" or "0min 05sec"
		/// </summary>
		/// <returns>The remaining demo time formated.</returns>
		public  virtual string getRemainingDemoTimeFormated() {
			if(mDemoTimeoutRemaining!=null){
				long ms=(long)mDemoTimeoutRemaining.getValue()/1000; 
				int min=(int)ms/60;
				int sec=(int)(ms%60);
				string secS=(sec<10)?"0"+sec:java.lang.StringJava.valueOf(sec);
				return java.lang.StringJava.valueOf(min)+"min "+ secS+"sec";
			}
			return "";
		}
		public override bool draw(Graphics g) {
			// mText is only created by initSize, so drawing is skipped until the window has been
			// sized.
			if(mText==null){
				return false;
			}
			int cw=mWidth-2*mBorderX;
			int ch=mHeight-2*mBorderY;
			g.setColor(unchecked((int)0xC8303030));
	        if(mDemo){
	        	// In demo mode the strip starts at minus the corner radius, so its left rounded
	        	// corner lies off screen. The button's x position is reused as padding on every
	        	// side of the button.
	        	int corner=cw/20;//Radius
	        	int p=mBuyProduct.getPosX();
	        	g.fillRoundRect(-1*corner, mBuyProduct.getPosY()-p, mBuyProduct.getWidth()+2*p+corner, mBuyProduct.getHeight()+2*p, corner, corner);
	        }else{
	        	int corner=cw/20;//Radius
	        	g.fillRoundRect(mBorderX, mBorderY, cw, ch, corner, corner);
	        	g.setColor(0xFFFFFF);
				mText.draw(g,mWidth/2,mBorderY+30,Graphics.TOP|Graphics.LEFT);
	        }
			base.draw(g);
			return true;
		}
		/// <summary>
		/// In demo mode this replaces the proportional borders: the vertical border becomes 60 dp,
		/// the horizontal border becomes 0, and the height shrinks to two button-row heights plus
		/// both borders.
		/// </summary>
		public override void initSize(int width, int height) {
			MapBlockedWindow a=this;
			int toph=BlueButton.FONT.getHeight()+10;
			mWidth=width;
            mHeight=height;
            mBorderX=mWidth/10;
            mBorderY=mHeight/10;
            if(mDemo){
            	mBorderY=MIDlet.dpToPx(60);
            	mHeight=toph*2+2*mBorderY;
				mBorderX=0;
            }
            // Removes any button from an earlier call so that calling initSize again does not
            // leave stacked buttons.
            if(this.mBuyProduct!=null){
            	removeComponent(this.mBuyProduct);
            }
            string name=mDemo?"Info":StringTable.mActivate;
            // The button is twice the label width but no wider than the inner width minus 40. Its
            // height is half the vertical border, with one font row plus 10 as a minimum; for
            // example a border of 100 gives 50 if the row is smaller.
            int btnWidth=BlueButton.FONT.stringWidth(name)*2;
			int maxBtnWidth=mWidth-2*mBorderX-40;
			int btnWidthMin=btnWidth<maxBtnWidth?btnWidth:maxBtnWidth;
			int btnh=mBorderY/2;
			if(btnh<toph) btnh=toph;
			int yOff=mOffset!=null?(int)mOffset.y:0;
			if(!mDemo){
				this.mBuyProduct=new BlueButton__1(name,(mWidth-btnWidthMin)/2,mHeight-mBorderY-btnh-40,btnWidthMin,btnh,a);
			}else{
				// Only the demo button is shifted down by the offset's y, and it sits 10 dp from
				// the left edge.
				this.mBuyProduct=new BlueButton__2(name,MIDlet.dpToPx(10),yOff+mHeight-mBorderY-btnh-40,btnWidthMin,btnh,a);
			}
			addComponent(this.mBuyProduct);

			string resInfo=mDemo?"Demo":mInfo;
            int txtMaxWidth=mWidth-2*mBorderX-10;
			this.mText=new MultilineStringDrawer(GuiMaster.FONT_MEDIUM,resInfo,txtMaxWidth);
		}
		public class BlueButton__1: BlueButton {
			MapBlockedWindow This_xx_MapBlockedWindow_0;
			public BlueButton__1(System.String p0,int p1,int p2,int p3,int p4,MapBlockedWindow This_xx_MapBlockedWindow_0):base(p0,p1,p2,p3,p4){
				this.This_xx_MapBlockedWindow_0=This_xx_MapBlockedWindow_0;
			}
			public override void onButtonClicked() {
				ProductManager.me().showProductList(This_xx_MapBlockedWindow_0.mLicMgr,This_xx_MapBlockedWindow_0.mContentIds,true);
			}
		}
		public class BlueButton__2: BlueButton {
			MapBlockedWindow This_xx_MapBlockedWindow_0;
			public BlueButton__2(System.String p0,int p1,int p2,int p3,int p4,MapBlockedWindow This_xx_MapBlockedWindow_0):base(p0,p1,p2,p3,p4){
				this.This_xx_MapBlockedWindow_0=This_xx_MapBlockedWindow_0;
			}
			/// <summary>
			/// Builds the alert text from the window's info, the demo explanation, the formatted
			/// remaining time and the unlock prompt. Only a YES answer leads on to the product
			/// list.
			/// </summary>
			public override void onButtonClicked() {
				java.lang.StringBuilder sb=new java.lang.StringBuilder();
				sb.append(This_xx_MapBlockedWindow_0.mInfo);
				sb.append("\n\n");
				sb.append(shared.valderen.lang.StringTable.mDemoInfo);
				sb.append("\n").append(shared.valderen.lang.StringTable.mDemoRemainingDuration+": "+This_xx_MapBlockedWindow_0.getRemainingDemoTimeFormated());
				sb.append("\n\n");
				sb.append(shared.valderen.lang.StringTable.mDemoUnlock);
				AlertBox.showYesNo(StringTable.mQuestion,sb.ToString(),new CommandListener__1(This_xx_MapBlockedWindow_0));
			}
			public class CommandListener__1: javax.microedition.lcdui.CommandListener {
				MapBlockedWindow This_xx_MapBlockedWindow_0;
				public CommandListener__1(MapBlockedWindow This_xx_MapBlockedWindow_0){
					this.This_xx_MapBlockedWindow_0=This_xx_MapBlockedWindow_0;
				}
				public virtual void commandAction(javax.microedition.lcdui.Command c, javax.microedition.lcdui.Displayable d) {
					if(c==AlertBox.YES){
						ProductManager.me().showProductList(This_xx_MapBlockedWindow_0.mLicMgr,This_xx_MapBlockedWindow_0.mContentIds, true);
					}
				}
			}
		}
		/// <summary>
		/// Only stores the flag; draw does not consult it.
		/// </summary>
		public override void setEnabled(bool en) {
			this.mEnabled=en;
		}
		public override bool isEnabled() {
			return mEnabled;
		}
	}
}
