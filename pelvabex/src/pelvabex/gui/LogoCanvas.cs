/*
 * Splash canvas that paints a logo centred on white with a caption below it. On the first paint
 * after creation or after showPostInvoke it calls postInvoke once, which subclasses override to
 * continue. On Android the call goes through postRunnable after recording the top offset;
 * elsewhere it goes through GuiMaster.callSerially.
 */
namespace pelvabex.gui
{
	public class LogoCanvas : javax.microedition.lcdui.Canvas, java.lang.Runnable
	{

		public string mImageName;
		public string mTxt;
		public bool mPostInvoke;

		private void initMembers()
		{
			mPostInvoke = true;
		}

		public LogoCanvas(string txt, string logo)
		{
			initMembers();
			System.Object c = this;
			if (c is shared.valderen.microedition.lcdui.CanvasEx)
			{
				((shared.valderen.microedition.lcdui.CanvasEx)c).setFrameLayout(false);
			}
			this.mImageName = logo;
			this.mTxt = txt;
		}

		public virtual void waitFor(int timeout)
		{
			lock (this)
			{
				try
				{
					wait(timeout);
				}
				catch (System.Exception)
				{
				}
			}
		}

		public override void paint(javax.microedition.lcdui.Graphics g)
		{
			int yp = 32;
			int x = getWidth();
			int y = getHeight();
			bool isAnd = false;
			int hH = x / 2;
			int hV = y / 2;
			javax.microedition.lcdui.Image e;
			pelvabex.map.MapComponentAdapter.init(x, y);
			if (valderen.platform.Platform.Instance.isAndroid()) { isAnd = true; }
			e = pelvabex.util.Icons.getIcon(mImageName, isAnd);
			g.setColor(0xFFFFFF);
			g.fillRect(0, 0, x, y);
			if (e != null)
			{
				g.drawImage(e, hH, hV, 48);
				// The caption goes 38 px below the image; for a 600-high screen and a 100-high
				// image, yp is 300 + 50 + 38 = 388. Without an image it stays at 32.
				yp = hV + e.getHeight() / 2 + 38;
			}
			if (mTxt != null)
			{
				g.setColor(0x000000);
				g.drawString(mTxt + " hc" + y + " wc" + x, hH, yp, 20);
			}
			if (mPostInvoke)
			{
				mPostInvoke = false;
				if (valderen.platform.Platform.Instance.isAndroid())
				{
					GuiMaster.mTopOffset = getDisplayHeight() - y;
					postRunnable(this);
				}
				else GuiMaster.callSerially(this);
			}
		}

		public virtual void run()
		{
			postInvoke();
		}

		public virtual void postInvoke()
		{
		}

		public virtual void showPostInvoke()
		{
			mPostInvoke = true;
			showNotify();
		}

		public override void showNotify()
		{
			if (valderen.platform.Platform.Instance.isAndroid())
			{
				repaint();
			}
			else
			{
				base.showNotify();
			}
		}

		public override void keyPressed(int keyCode)
		{
		}
	}
}
