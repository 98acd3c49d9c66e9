using java.lang;
using javax.microedition.lcdui;
using pelvabex.apps.common;

namespace pelvabex.gui
{
	/// <summary>
	/// Holds the display, the layer canvas and the fonts of the user interface, and runs work on
	/// the UI thread. The first getDefaultDisplay() (or setDisplay) creates the single instance
	/// from the display of the application's MIDlet.
	/// </summary>
	public class GuiMaster : java.lang.ObjectJava
	{
		public static GuiMaster This;

		public static Command BACK_CMD = new Command(shared.valderen.lang.StringTable.mBack, Command.BACK, 2);
		public static Command OK_CMD = new Command(shared.valderen.lang.StringTable.mOk, Command.OK, 1);

		public static Font FONT_SMALL = Font.getFont(Font.FACE_SYSTEM, Font.STYLE_PLAIN, Font.SIZE_SMALL);
		public static Font FONT_MEDIUM = Font.getFont(Font.FACE_SYSTEM, Font.STYLE_PLAIN, Font.SIZE_MEDIUM);
		public static Font FONT_LARGE = Font.getFont(Font.FACE_SYSTEM, Font.STYLE_PLAIN, Font.SIZE_LARGE);
		public static Font FONT_SMALL_BOLD = Font.getFont(Font.FACE_SYSTEM, Font.STYLE_BOLD, Font.SIZE_SMALL);
		public static Font FONT_MEDIUM_BOLD = Font.getFont(Font.FACE_SYSTEM, Font.STYLE_BOLD, Font.SIZE_MEDIUM);
		public static Font FONT_LARGE_BOLD = Font.getFont(Font.FACE_SYSTEM, Font.STYLE_BOLD, Font.SIZE_LARGE);
		public static Font FONT_SMALL_UNDERLINED = Font.getFont(Font.FACE_SYSTEM, Font.STYLE_UNDERLINED, Font.SIZE_SMALL);
		public static Font FONT_MEDIUM_UNDERLINED = Font.getFont(Font.FACE_SYSTEM, Font.STYLE_UNDERLINED, Font.SIZE_MEDIUM);
		public static Font FONT_LARGE_UNDERLINED = Font.getFont(Font.FACE_SYSTEM, Font.STYLE_UNDERLINED, Font.SIZE_LARGE);
		// List items draw their selected entry in the bold font of the same size.
		public static Font FONT_ITEM_SMALL_BOLD = FONT_SMALL_BOLD;
		public static Font FONT_ITEM_MEDIUM_BOLD = FONT_MEDIUM_BOLD;
		public static Font FONT_ITEM_LARGE_BOLD = FONT_LARGE_BOLD;

		public static int MENU_COLOR = 0x1E3C5A;
		public static int MENU_COLOR_BRIGHT = 0x7896B4;

		// The desktop has a pointer, draws with alpha and shows the map flat.
		public static bool TOUCH_SUPPORT = true;
		public static bool ALPHA_SUPPORT = true;
		public static bool PERSPECTIVE_VIEW = false;

		/// <summary>Height the logo leaves free at the top of the screen.</summary>
		public static int mTopOffset;
		/// <summary>Running progress animations; while any runs, the layer canvas stays shown.</summary>
		public static int mAnimRefCount;

		private static ProgressAnimation mProgressAnimation;
		private static bool mProgressCanceled;

		public DisplayWrapper mDefaultDisplay;
		public LayerCanvas mLayerCanvas;
		public BackLight mBackLight;

		/// <summary>
		/// The display wrapper is set before the layer canvas is built, because the canvas asks
		/// the display for its size.
		/// </summary>
		private GuiMaster(Display display)
		{
			This = this;
			mDefaultDisplay = new DisplayWrapper(display);
			mBackLight = new BackLight();
			mLayerCanvas = new LayerCanvas();
		}

		public static GuiMaster getInstance()
		{
			return This;
		}

		public static void setDisplay(Display display)
		{
			new GuiMaster(display);
		}

		/// <summary>
		/// Null while no application is registered, since the display belongs to its MIDlet.
		/// </summary>
		public static DisplayWrapper getDefaultDisplay()
		{
			if (This == null)
			{
				if (Application.getInstance() == null)
				{
					return null;
				}
				setDisplay(Display.getDisplay(Application.getInstance().getMidlet()));
			}
			return This.mDefaultDisplay;
		}

		public static void setLayerCanvasDisplay()
		{
			getDefaultDisplay().setCurrent(This.mLayerCanvas);
		}

		/// <summary>
		/// A displayable that hides itself gives the screen back to the layer canvas if it is the
		/// one shown.
		/// </summary>
		public static void requestHideWidget(Displayable d)
		{
			DisplayWrapper display = getDefaultDisplay();
			if (display != null && (System.Object) display.getCurrent() == (System.Object) d)
			{
				setLayerCanvasDisplay();
			}
		}

		/// <summary>
		/// Runs r on the UI thread after the events already queued; without a display it runs at
		/// once on the calling thread.
		/// </summary>
		public static void callSerially(Runnable r)
		{
			DisplayWrapper display = getDefaultDisplay();
			if (display != null)
			{
				display.getDisplay().callSerially(r);
			}
			else
			{
				r.run();
			}
		}

		public static void callSeriallyDelayed(Runnable r, int delayMillis)
		{
			System.Threading.Timer timer = null;
			timer = new System.Threading.Timer(delegate (object state)
			{
				timer.Dispose();
				callSerially(r);
			}, null, System.Math.Max(0, delayMillis), System.Threading.Timeout.Infinite);
		}

		/// <summary>
		/// Shows (or hides) the cancelable progress animation in the middle of the layer canvas.
		/// The cancel state of the last animation stays readable after it is hidden.
		/// </summary>
		public static void startProgressAnimation(bool start)
		{
			if (This == null)
			{
				return;
			}
			if (start)
			{
				if (mProgressAnimation == null)
				{
					int s = getInstance().getMaxSize() / 3;
					mProgressAnimation = new ProgressAnimation(This.getWidth() / 2, This.getHeight() / 2, s, true);
					mProgressCanceled = false;
					mAnimRefCount++;
					This.mLayerCanvas.setAnimation(mProgressAnimation, false);
				}
			}
			else if (mProgressAnimation != null)
			{
				mProgressCanceled = mProgressAnimation.isCanceled();
				mProgressAnimation = null;
				mAnimRefCount--;
				This.mLayerCanvas.stopAnimation();
			}
		}

		/// <summary>
		/// The progress animation together with the text as ticker of the current screen and as
		/// text of the animation.
		/// </summary>
		public static void startProgressAnimationTicker(bool start, string text)
		{
			startProgressAnimation(start);
			if (start && mProgressAnimation != null)
			{
				mProgressAnimation.setText(text);
			}
			DisplayWrapper display = getDefaultDisplay();
			if (display != null)
			{
				display.setTicker(start ? text : null);
			}
		}

		public static bool isProgressAnimationCanceled()
		{
			return mProgressAnimation != null ? mProgressAnimation.isCanceled() : mProgressCanceled;
		}

		public static void setProgressDlgText(string text)
		{
			ProgressDlg.getInstance().setText(text);
		}

		public static void setProgressDlgPercent(int percent)
		{
			ProgressDlg.getInstance().setProgress(percent);
		}

		/// <summary>The system sound that goes with the alert type.</summary>
		public static void soundInfo(AlertType type, bool repeat)
		{
			if (type == AlertType.ERROR || type == AlertType.ALARM)
			{
				System.Media.SystemSounds.Hand.Play();
			}
			else
			{
				System.Media.SystemSounds.Asterisk.Play();
			}
		}

		public static bool hasTransformedView()
		{
			return PERSPECTIVE_VIEW;
		}

		public virtual int getWidth()
		{
			return mLayerCanvas.getScreenWidth();
		}

		public virtual int getHeight()
		{
			return mLayerCanvas.getScreenHeight();
		}

		public virtual int getMaxSize()
		{
			return System.Math.Max(getWidth(), getHeight());
		}

		/// <summary>Keeps the screen lit during long transfers.</summary>
		public virtual void enableBackLight()
		{
			mBackLight.setAlwaysOn(true);
		}

		public virtual void backLightDefault()
		{
			mBackLight.setAlwaysOn(false);
		}
	}
}
