/*
 * Renders a full-area placeholder for the map. It paints a background fill, a centred image, an
 * optional caption and, when the background colour is non-zero, one of two license strings below
 * them. setLogo and setEnabled choose the image by name, falling back to the default name given to
 * the constructor, and they share state with draw under a lock on the instance. When initSize
 * finds phone flag 128 it creates a nested ScaleAnimation, and the setAnimation overloads then
 * hand draw over to it. Two-point pointer gestures resize its image, and on release it snaps the
 * scale to a table entry and records the choice in mMapIdx.
 */
using System;
using System.Linq;
using java.lang;
using javax.microedition.lcdui;
using shared.valderen.gui;
using shared.valderen.lang;
using shared.valderen.microedition.lcdui;
using shared.valderen.util;
using pelvabex.apps.common;
using pelvabex.gui;
using pelvabex.util;
using Graphics_Fields = javax.microedition.lcdui.Graphics;

namespace pelvabex.map
{
    public class Logo : ObjectJava, Component
    {
        /// <summary>
        /// Image drawn at the centre. setLogo clears it when the name changes, and setEnabled or
        /// the default fallback reloads it.
        /// </summary>
        public Image mImage;
        public String mTxt;
        /// <summary>
        /// Fallback icon name, "map.svg" when the constructor gets null, used whenever mImageName
        /// is null.
        /// </summary>
        public String mImageDefaultName;
        public String mImageName;
        /// <summary>
        /// setLogo sets this to true when the caption's width in the large font is below max(200,
        /// MapComponentAdapter.mHeight).
        /// </summary>
        public bool mLargeFont;
        /// <summary>
        /// When true, draw paints the static logo even while mHasAnimation is set. Both
        /// setAnimation overloads reset it to false.
        /// </summary>
        public bool mUseMapInfo;
        /// <summary>
        /// Stored by setCallback only while an animation is active; ScaleAnimation.release returns
        /// it.
        /// </summary>
        public Runnable mCallBack;
        public bool mHasAnimation;
        public ScaleAnimation mAnimation;
        /// <summary>
        /// Index into the animation's scale table, rewritten on pointer release. -2 and -4 stand
        /// for twice and four times the first entry.
        /// </summary>
        public int mMapIdx;
        /// <summary>
        /// Baseline scale, 1 by default, that pointer gestures start from and multiply into.
        /// </summary>
        public float mPreScale;
        public bool mEnabled;
        public int mHeight, mWidth;
        public int mBgColor;
        /// <summary>
        /// Distance between the two pointers at the last drag forwarded to the animation, starting
        /// at 0 and not reset when a gesture begins.
        /// </summary>
        public int mDiv;
        /// <summary>
        /// Integer factor passed to drawBitmap; only values above 1 trigger setScaleCentered.
        /// </summary>
        public int mMapScale;

        /// <summary>
        /// Runs first in the constructor, so setLogo there already sees a white background and the
        /// large-font default.
        /// </summary>
        void initMembers()
        {
            mLargeFont = true;
            mPreScale = 1f;
            mBgColor = 0xFFFFFF;
            mMapScale = 1;
        }

        /// <summary>
        /// mTxt is still null when setLogo runs here, so the default icon is loaded whatever txt
        /// is. initSize must come after it because ScaleAnimation's constructor reads mWidth and
        /// mHeight.
        /// </summary>
        public Logo(String logo, String txt, int w, int h)
        {
            initMembers();
            mImageDefaultName = logo == null ? "map.svg" : logo;
            setLogo(null, txt, mBgColor);
            initSize(w, h);
        }

        public virtual bool hasScaleAnimation()
        {
            return mAnimation != null;
        }

        public virtual bool useMapAnchor()
        {
            return false;
        }

        /// <summary>
        /// Gives the animation an off-screen image the size of the logo, only if it has none yet;
        /// does nothing while mAnimation is null.
        /// </summary>
        public virtual void initAnimation()
        {
            if (mAnimation != null && mAnimation.mImg == null)
            {
                mAnimation.mImg = GraphicsImage.createImage(mWidth, mHeight, false);
            }
        }

        /// <summary>
        /// Uses a white background, which is non-zero, so draw also shows the license line.
        /// </summary>
        public virtual void setLogo(String logo, String txt)
        {
            setLogo(logo, txt, 0xFFFFFF);
        }

        public virtual void setLogo(String logo, String txt, int bgColor)
        {
            lock (this)
            {
                // The loaded image survives only when the same non-null name is passed again.
                if (logo == null || !logo.Equals(mImageName))
                {
                    mImage = null;
                }
                // Just set logo and text to null in the valderen code and then the logo should appear
                if (mImage == null && logo == null && mTxt == null)
                {
                    mImage = Icons.getIcon(mImageDefaultName, true);
                }
                mBgColor = bgColor;
                mImageName = logo;
                mTxt = txt;
                if (mTxt != null)
                {
                    // The width limit is the adapter height, with a floor of 200. For a height of
                    // 150 and a caption 180 pixels wide, 200 > 180 keeps the large font.
                    int height = MapComponentAdapter.mHeight > 200 ? MapComponentAdapter.mHeight : 200;
                    mLargeFont = height > pelvabex.gui.GuiMaster.FONT_LARGE.stringWidth(mTxt);
                }
            }
        }

        /// <summary>
        /// With an animation the callback waits for ScaleAnimation.release to hand it back.
        /// Otherwise it goes straight to Executor.exec with 700 as the last argument.
        /// </summary>
        public virtual void setCallback(Runnable c)
        {
            if (mHasAnimation)
            {
                mCallBack = c;
                return;
            }
            Executor.exec(c, ExecutorId.Default, 700);
        }

        /// <summary>
        /// Returns false when the animation painted the frame and true when the static logo was
        /// drawn.
        /// </summary>
        public virtual bool draw(Graphics g)
        {
            lock (this)
            {
                if (mHasAnimation && !mUseMapInfo && mAnimation != null)
                {
                    mAnimation.draw(g);
                    return false;
                }
                int x = mWidth / 2;
                int y = mHeight / 2;

                // Without an image the caption starts 16 pixels below the centre. With one it
                // starts 16 pixels below the image's bottom: a 100-high image in a 300-high area
                // gives 150 + 50 + 16 = 216.
                int yText = 16 + y;

                // The caller's font is restored at the end so that fonts set here do not carry
                // into later drawing.
                Font prevFont = g.getFont();

                g.setColor(mBgColor);
                g.fillRect(0, 0, mWidth, mHeight);

                if (mImage != null)
                {
                    g.drawImage(mImage, x, y, Graphics_Fields.VCENTER | Graphics_Fields.HCENTER);
                    yText = y + mImage.getHeight() / 2 + 16;
                }
                if (mTxt != null)
                {
                    if (mLargeFont)
                    {
                        g.setFont(GuiMaster.FONT_LARGE);
                    }
                    else
                    {
                        g.setFont(GuiMaster.FONT_SMALL);
                    }

                    g.setColor(0x64CA);
                    g.drawString(mTxt, x, yText, Graphics_Fields.TOP | Graphics_Fields.HCENTER);
                }

                // yText still points at the caption's top, so adding one bold-font height plus 4
                // puts the license line below it. A background colour of 0 suppresses the line.
                if (mBgColor != 0)
                {
                    if (mLargeFont)
                    {
                        g.setFont(GuiMaster.FONT_LARGE_BOLD);
                        yText += GuiMaster.FONT_LARGE_BOLD.getHeight() + 4;
                    }
                    else
                    {
                        g.setFont(GuiMaster.FONT_SMALL_BOLD);
                        yText += GuiMaster.FONT_SMALL_BOLD.getHeight() + 4;
                    }
                    if (Application.mHasCommercialLicenses)
                    {
                        g.drawString(StringTable.mLicenseV, x, yText, Graphics_Fields.TOP | Graphics_Fields.HCENTER);
                    }
                    else
                    {
                        g.drawString(StringTable.mLicenseS, x, yText, Graphics_Fields.TOP | Graphics_Fields.HCENTER);
                    }
                }

                g.setFont(prevFont);
                return true;
            }
        }

        /// <summary>
        /// Returns 0 for key 1 or either soft-key code and -1 for any other key.
        /// </summary>
        public virtual int keyAction(int key, int key_code)
        {
            if (key == 1 || key_code == ICanvasLayerImpl.SOFT1 || key_code == ICanvasLayerImpl.SOFT2)
            {
                return 0;
            }
            return -1;
        }

        public virtual String getTxt()
        {
            return "Logo";
        }

        public virtual void update()
        {
        }

        public virtual bool isEnabled()
        {
            return mEnabled;
        }

        /// <summary>
        /// Without touch support the image follows the enabled state: it is loaded from mImageName
        /// or the default name when enabled and dropped when disabled. With touch support it is
        /// only loaded when missing and is never cleared here.
        /// </summary>
        public virtual void setEnabled(bool en)
        {
            lock (this)
            {
                mEnabled = en;
                // Workaround for load: Change logo to map view
                if (!GuiMaster.TOUCH_SUPPORT)
                {
                    if (en)
                    {
                        if (mImageName != null)
                        {
                            mImage = Icons.getIcon(mImageName, GuiMaster.TOUCH_SUPPORT);
                        }
                        else
                        {
                            mImage = Icons.getIcon(mImageDefaultName, GuiMaster.TOUCH_SUPPORT);
                        }
                    }
                    else
                    {
                        // Workaround for load: Change logo to map view
                        mImage = null;
                    }
                }
                else if (GuiMaster.TOUCH_SUPPORT && mImage == null)
                {
                    if (mImageName != null)
                    {
                        mImage = Icons.getIcon(mImageName, GuiMaster.TOUCH_SUPPORT);
                    }
                    else
                    {
                        mImage = Icons.getIcon(mImageDefaultName, GuiMaster.TOUCH_SUPPORT);
                    }
                }
            }
        }

        public override String ToString()
        {
            return "Logo";
        }

        public virtual void setMapInfo(bool info)
        {
            mUseMapInfo = info;
        }

        /// <summary>
        /// Clears the animation's mBgImage first, then goes through setEnabled so the image is
        /// loaded or dropped as for any other enable change.
        /// </summary>
        public virtual void setEnabledAnimation(bool en)
        {
            if (mAnimation != null)
            {
                mAnimation.mBgImage = null;
            }
            mHasAnimation = en;
            setEnabled(en);
        }

        public virtual void setAnimation(Animation a)
        {
        }

        public virtual void setMapScale(int mapScale)
        {
            mMapScale = mapScale;
        }

        /// <summary>
        /// Ignored unless initSize created mAnimation. Otherwise it starts a stepped scale from
        /// from to to and clears mUseMapInfo so that draw does not bypass the animation.
        /// </summary>
        public virtual void setAnimation(Image img, float from, float to)
        {
            lock (this)
            {
                if (mAnimation != null)
                {
                    mHasAnimation = true;
                    mUseMapInfo = false;
                    mAnimation.init(img, from, to);
                    setAnimation(mAnimation);
                }
            }
        }

        /// <summary>
        /// Manual variant: the image stays at mPreScale until gestures change it, and sc becomes
        /// the table that pointer release snaps to.
        /// </summary>
        public virtual void setAnimation(Image img, float[] sc)
        {
            lock (this)
            {
                if (mAnimation != null)
                {
                    mHasAnimation = true;
                    mUseMapInfo = false;
                    mAnimation.init(img, sc);
                    setAnimation(mAnimation);
                }
            }
        }

        /// <summary>
        /// mAnimation exists only while phone flag 128 is set. Each call replaces any earlier
        /// animation, and every null check on mAnimation in this class depends on this.
        /// </summary>
        public virtual void initSize(int width, int height)
        {
            mHeight = height;
            mWidth = width;
            if (PhoneInfo.getPhone().IsFlagSet(128))
            {
                mAnimation = new ScaleAnimation(this, null);
            }
        }

        public virtual bool pointerPressed(int x, int y)
        {
            return false;
        }

        public virtual bool pointerReleased(int x, int y)
        {
            return false;
        }

        public virtual bool pointerDragged(int x, int y)
        {
            return false;
        }

        /// <summary>
        /// True when the spread differs from mDiv by more than 100 either way. With mDiv 200,
        /// spreads of 301 or 99 pass and 250 does not.
        /// </summary>
        public virtual bool hasPointerDiv(int x1, int y1, int x2, int y2)
        {
            int div = MathUtil.calcDis(x1, y1, x2, y2) - mDiv;
            return (div > 100 || div < -100);
        }
        public virtual void pointerPressed(int x1, int y1, int x2, int y2)
        {
            if (mAnimation != null)
            {
                mAnimation.pointerPressed(x1, y1, x2, y2);
            }
        }
        public virtual void pointerReleased(int x1, int y1, int x2, int y2)
        {
            if (mAnimation != null)
            {
                mAnimation.pointerReleased(x1, y1, x2, y2);
            }
        }

        /// <summary>
        /// Drags are thinned out: the animation sees one only after the spread changes by more than
        /// 100, and mDiv moves only then.
        /// </summary>
        public virtual void pointerDragged(int x1, int y1, int x2, int y2)
        {
            if (mAnimation != null && hasPointerDiv(x1, y1, x2, y2))
            {
                mAnimation.pointerDragged(x1, y1, x2, y2);
                mDiv = MathUtil.calcDis(x1, y1, x2, y2);
            }
        }

        /// <summary>
        /// Draws the logo image scaled about the centre over a grey grid or a given background. In
        /// DURATION_REPAINT mode each repaint moves mScale one step toward mScaleTo. In
        /// DURATION_MANUAL mode only pointer gestures change it.
        /// </summary>
        public class ScaleAnimation : Animation
        {
            public const int STEPS = 5;

            public Logo mC;
            public float mScale;
            public float[] mScales;
            /// <summary>
            /// Target scale while stepping. Between pointerPressed and pointerReleased it instead
            /// holds the squared pointer distance that the gesture started with.
            /// </summary>
            public float mScaleTo;
            public float mStep;
            public Image mImg = null;
            public Image mImgBg;
            public int mCount;
            public bool mUp;
            public bool mPointerPressed;

            public ScaleAnimation(Logo c, Image bg)
                : base(0, 0, c.mWidth, c.mHeight, 70, STEPS, 1, true)
            {
                mHasFg = false;
                mImgBg = bg;
                mC = c;
                mForceFullRepaint = true;
            }

            /// <summary>
            /// Manual mode with a long duration and the scale fixed at mPreScale. Unlike the other
            /// init, a null i also clears mImg.
            /// </summary>
            public virtual void init(Image i, float[] sc)
            {
                setDuration(10000, DURATION_MANUAL);
                mImg = i;
                mCount = 0;
                mScale = mC.mPreScale;
                mScaleTo = mC.mPreScale;
                mScales = sc;
            }

            /// <summary>
            /// A null image keeps the current one, which pointerReleased relies on. mStep is always
            /// positive and mUp gives the direction: going from 1 to 2 gives a step of about 0.2,
            /// reached after STEPS repaints.
            /// </summary>
            public virtual void init(Image i, float from, float to)
            {
                setDuration(STEPS, DURATION_REPAINT);
                if (i != null)
                {
                    mImg = i;
                }
                mScale = from;
                mScaleTo = to;
                mUp = to > from;
                mStep = mUp ? (to - from) / STEPS : (from - to) / STEPS;
                mCount = 0;
            }

            public override Graphics initBgImage()
            {
                return null;
            }

            public override Graphics initBgImage(int width, int height)
            {
                return null;
            }

            public override Image getBgImage()
            {
                return mImg;
            }

            public override void draw(Graphics g)
            {
                if (mImgBg == null)
                {
                    g.setColor(unchecked((int)0xFFDDDDDD));
                    g.fillRect(0, 0, mC.mWidth, mC.mHeight);
                    g.setColor(unchecked((int)0xFFB0B0B0));
                    // Grid spacing is a 25th of the larger side. For 240x320 it is 12, and lines
                    // stop half a step short of the far edge (rows below 314, columns below 234).
                    int stepSize = mC.mHeight > mC.mWidth ? mC.mHeight / 25 : mC.mWidth / 25;
                    int max = mC.mHeight - stepSize / 2;
                    for (int i = 0; i < max; i += stepSize)
                    {
                        g.drawLine(0, i, mC.mWidth, i);
                    }
                    max = mC.mWidth - stepSize / 2;
                    for (int i = 0; i < max; i += stepSize)
                    {
                        g.drawLine(i, 0, i, mC.mHeight);
                    }
                }
                else
                {
                    g.drawImage(mImgBg, 0, 0, Graphics_Fields.TOP
                                | Graphics_Fields.LEFT);
                }
                if (DURATION_MANUAL != mDurationMode)
                {
                    // The post-increment lets mCount pass STEPS, so the scale advances only on the
                    // first STEPS draws after init.
                    if (mCount++ < STEPS)
                    {
                        mScale = mUp ? mScale + mStep : mScale - mStep;
                    }
                }

                if (mImg != null && mScale != 0)
                {
                    // The image gets the logo area times mScale, centred. At 0.5 on 240x320 it is
                    // 120x160 at (60,80), and the last two values passed are 180 and 240.
                    int width = (int)(mC.mWidth * mScale);
                    int height = (int)(mC.mHeight * mScale);
                    int x = (mC.mWidth - width) / 2;
                    int y = (mC.mHeight - height) / 2;
                    drawBitmap(g, mImg, x, y, width + x, height + y, mC.mMapScale);
                }
            }
            /// <summary>
            /// Draws nothing unless g implements IGraphicsEx. An s above 1 sets a centred scale
            /// before drawing.
            /// </summary>
            public virtual void drawBitmap(Graphics g, Image i, int x, int y, int w, int h, int s)
            {
                if (g is IGraphicsEx)
                {
                    IGraphicsEx ge = g;
                    if (s > 1)
                    {
                        ge.setScaleCentered(s);
                    }
                    ge.drawImageScaled(i, x, y, w, h, false);
                }
            }

            /// <summary>
            /// Stops the animation, disables the owning logo and returns its stored callback, which
            /// can be null.
            /// </summary>
            public override Runnable release()
            {
                mRepaintCounter = 0;
                mAlive = false;
                mC.mEnabled = false;
                return mC.mCallBack;
            }

            public override void pointerPressed(int x1, int y1, int x2, int y2)
            {
                // The squared spread between the two pointers becomes the reference for the whole
                // gesture, and the scale restarts from mPreScale.
                mPointerPressed = true;
                int x = x1 - x2;
                int y = y1 - y2;
                mScaleTo = x * x + y * y;
                mScale = mC.mPreScale;
                mUp = false;
            }

            public override void pointerDragged(int x1, int y1, int x2, int y2)
            {
                int x = x1 - x2;
                int y = y1 - y2;
                int rad = x * x + y * y;
                // Damped ratio of squared spreads, then multiplied by mPreScale. Doubling the
                // spread gives a ratio of 4 and a scale of 4 × 0.7 + 0.3 = 3.1 at mPreScale 1.
                mScale = rad / mScaleTo;
                mScale = mScale * 0.7f + 0.3f;
                mScale *= mC.mPreScale;
                run();
            }

            public override void pointerReleased(int x1, int y1, int x2, int y2)
            {
                // Acts only for a gesture begun with pointerPressed, with a canvas, a scale table
                // and an mMapIdx inside the table.
                if (mCanvas != null && mPointerPressed && mScales != null && mC.mMapIdx < mScales.Length && mC.mMapIdx >= 0)
                {
                    // sc2 is the released scale times the entry at the old mMapIdx. minDis starts
                    // at 1000, so if no entry is nearer j stays 0.
                    float dis, minDis = 1000, sc2 = mScale * mScales[mC.mMapIdx];
                    int j = 0;
                    // First pass: the entry nearest the released scale becomes the target. With
                    // mScales {1,2,4} and scale 2.7, entry 2 at distance 0.7 wins.
                    for (int i = 0; i < mScales.Length; i++)
                    {
                        dis = System.MathJava.abs(mScales[i] - mScale);
                        if (dis < minDis)
                        {
                            minDis = dis;
                            j = i;
                        }
                    }
                    mScaleTo = mScales[j];
                    // The last entry is only kept when it is within 1; otherwise the one before it
                    // is used.
                    if (j == mScales.Length - 1 && minDis > 1f)
                    {//last
                        if (j > 0)
                        {
                            j--;
                            mScaleTo = mScales[j];
                        }
                    }

                    // Near the first entry, twice and four times that entry are also tried as
                    // targets.
                    if (j == 0)
                    {
                        dis = System.MathJava.abs(mScales[0] * 2 - mScale);
                        if (dis < minDis)
                        {
                            minDis = dis;
                            mScaleTo = mScales[0] * 2;
                        }
                        dis = System.MathJava.abs(mScales[0] * 4 - mScale);
                        if (dis < minDis)
                        {
                            minDis = dis;
                            mScaleTo = mScales[0] * 4;
                        }
                    }

                    // Second pass: the same search over sc2 decides the new mMapIdx, using -2 or
                    // -4 when a multiple of the first entry is nearest.
                    minDis = 1000;
                    for (int i = 0; i < mScales.Length; i++)
                    {
                        dis = System.MathJava.abs(mScales[i] - sc2);
                        if (dis < minDis)
                        {
                            minDis = dis;
                            j = i;
                        }
                    }
                    if (j == mScales.Length - 1 && minDis > 1f)
                    {
                        j--;
                    }
                    if (j == 0)
                    {
                        dis = System.MathJava.abs(mScales[0] * 2 - sc2);
                        if (dis < minDis)
                        {
                            minDis = dis;
                            j = -2;
                        }
                        dis = System.MathJava.abs(mScales[0] * 4 - sc2);
                        if (dis < minDis)
                        {
                            minDis = dis;
                            j = -4;
                        }
                    }
                    mC.mMapIdx = j;

                    // A null image keeps mImg and switches to repaint mode, so the next STEPS
                    // repaints animate from the released scale to mScaleTo.
                    init(null, mScale, mScaleTo);
                    mCanvas.setAnimation(this);
                    run();
                }
                mPointerPressed = false;
            }
        }
    }
}
