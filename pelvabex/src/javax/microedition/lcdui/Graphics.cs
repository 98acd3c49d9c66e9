namespace javax.microedition.lcdui {
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Drawing.Imaging;
	using javax.microedition.lcdui.game;

	/// <summary>
	/// J2ME drawing over GDI+, on the bitmap of a mutable Image or on a control's surface.
	/// Coordinates are moved by translate; the clip, colour, font, pen size, alpha and the
	/// scale/rotation transform are this object's own state and are applied to the surface
	/// before each drawing call. A Graphics built without a surface (the base of adapters that
	/// forward to another Graphics) keeps its state and draws nothing.
	/// </summary>
	public class Graphics : java.lang.ObjectJava, shared.valderen.draw.IGraphics, shared.valderen.microedition.lcdui.IGraphicsEx {

		// Anchor bits as the callers combine them, e.g. 5 = TOP|LEFT, 48 = HCENTER|VCENTER.
		public const int LEFT = 1;
		public const int RIGHT = 2;
		public const int TOP = 4;
		public const int BOTTOM = 8;
		public const int HCENTER = 16;
		public const int VCENTER = 32;
		public const int BASELINE = 64;

		private System.Drawing.Graphics mGdi;
		private Image mImage;
		private int mWidth;
		private int mHeight;

		private int mTranslateX;
		private int mTranslateY;
		private Rectangle mClip;

		private int mColor;
		private int mAlpha = 255;
		private float mPenSize = 1;
		private Font mFont = Font.getDefaultFont();
		private bool mFilterBitmap;

		private Matrix mTransform = new Matrix();
		private bool mScalingCenterSet;
		private int mScalingCenterX;
		private int mScalingCenterY;

		private System.Collections.Generic.Stack<State> mStates = new System.Collections.Generic.Stack<State>();

		private GraphicsPath mPathMode;

		private class State {
			public Matrix transform;
			public int alpha;
			public float penSize;
			public int color;
			public Rectangle clip;
			public int translateX;
			public int translateY;
		}

		/// <summary>
		/// No surface: for subclasses that forward the drawing elsewhere.
		/// </summary>
		public Graphics() {
		}

		/// <summary>
		/// Draws on a mutable image; the clip starts as the whole image.
		/// </summary>
		public Graphics(Image image) : this(image.getGdi(), image.getWidth(), image.getHeight()) {
			mImage = image;
		}

		/// <summary>
		/// Draws on a surface of the given size, e.g. the Graphics of a control's Paint event.
		/// </summary>
		public Graphics(System.Drawing.Graphics gdi, int width, int height) {
			mGdi = gdi;
			mWidth = width;
			mHeight = height;
			mClip = new Rectangle(0, 0, width, height);
		}

		// ---- state ----

		public virtual void translate(int x, int y) {
			mTranslateX += x;
			mTranslateY += y;
		}

		public virtual int getTranslateX() {
			return mTranslateX;
		}

		public virtual int getTranslateY() {
			return mTranslateY;
		}

		/// <summary>
		/// The clip in translated coordinates, as J2ME defines it.
		/// </summary>
		public virtual void setClip(int x, int y, int width, int height) {
			mClip = new Rectangle(x + mTranslateX, y + mTranslateY, width, height);
		}

		public virtual int getClipX() {
			return mClip.X - mTranslateX;
		}

		public virtual int getClipY() {
			return mClip.Y - mTranslateY;
		}

		public virtual int getClipWidth() {
			return mClip.Width;
		}

		public virtual int getClipHeight() {
			return mClip.Height;
		}

		/// <summary>
		/// Size of the surface drawn on.
		/// </summary>
		public virtual int getWidth() {
			return mWidth;
		}

		public virtual int getHeight() {
			return mHeight;
		}

		/// <summary>
		/// True when the rectangle, in translated coordinates, overlaps the clip.
		/// </summary>
		public virtual bool containsInScreen(int x, int y, int width, int height) {
			return mClip.IntersectsWith(new Rectangle(x + mTranslateX, y + mTranslateY, width, height));
		}

		/// <summary>
		/// 0xRRGGBB, or 0xAARRGGBB where the alpha byte is not 0.
		/// </summary>
		public virtual void setColor(int color) {
			mColor = color;
		}

		public virtual void setColor(int r, int g, int b) {
			setColor(((r & 0xFF) << 16) | ((g & 0xFF) << 8) | (b & 0xFF));
		}

		public virtual void setColor(int r, int g, int b, int a) {
			setColor(((a & 0xFF) << 24) | ((r & 0xFF) << 16) | ((g & 0xFF) << 8) | (b & 0xFF));
		}

		public virtual int getColor() {
			return mColor;
		}

		public virtual void setFont(Font font) {
			mFont = font != null ? font : Font.getDefaultFont();
		}

		public virtual Font getFont() {
			return mFont;
		}

		/// <summary>
		/// Returns the pen size before the call.
		/// </summary>
		public virtual float setPenSize(float penSize) {
			float old = mPenSize;
			mPenSize = penSize;
			return old;
		}

		public virtual float getPenSize() {
			return mPenSize;
		}

		public virtual bool hasAlphaSupport() {
			return true;
		}

		/// <summary>
		/// 0..255, applied on top of the colour's own alpha and to images.
		/// </summary>
		public virtual void setAlpha(int alpha) {
			mAlpha = System.Math.Max(0, System.Math.Min(255, alpha));
		}

		public virtual void setFilterBitmap(bool f) {
			mFilterBitmap = f;
		}

		public virtual void setScalingCenter(int x, int y) {
			mScalingCenterX = x;
			mScalingCenterY = y;
			mScalingCenterSet = true;
		}

		public virtual void clearScalingCenter() {
			mScalingCenterSet = false;
		}

		/// <summary>
		/// The scale the current transform applies along x.
		/// </summary>
		public virtual float getDrawingScale() {
			float[] m = mTransform.Elements;
			return (float)System.Math.Sqrt(m[0] * m[0] + m[1] * m[1]);
		}

		/// <summary>
		/// This surface scales nothing by itself, so there is no scaling to skip; adapters that
		/// scale override it.
		/// </summary>
		public virtual void disableScalingOnce() {
		}

		/// <summary>
		/// Scales about the point set with setScalingCenter, or about the centre of the surface.
		/// </summary>
		public virtual void setScaleCentered(float scale) {
			PointF c = centre();
			mTransform.Translate(c.X, c.Y);
			mTransform.Scale(scale, scale);
			mTransform.Translate(-c.X, -c.Y);
		}

		/// <summary>
		/// Scales about the origin.
		/// </summary>
		public virtual void setScaleNormal(float scaleX, float scaleY) {
			mTransform.Scale(scaleX, scaleY);
		}

		/// <summary>
		/// Rotates clockwise by the given degrees about the same centre as setScaleCentered.
		/// </summary>
		public virtual void setRotationCentered(float rotationDegrees) {
			PointF c = centre();
			mTransform.RotateAt(rotationDegrees, c);
		}

		private PointF centre() {
			if (mScalingCenterSet) {
				return new PointF(mScalingCenterX + mTranslateX, mScalingCenterY + mTranslateY);
			}
			return new PointF(mWidth / 2f, mHeight / 2f);
		}

		/// <summary>
		/// Pushes transform, alpha, pen size, colour, clip and translation.
		/// </summary>
		public virtual void saveState() {
			mStates.Push(new State {
				transform = mTransform.Clone(),
				alpha = mAlpha,
				penSize = mPenSize,
				color = mColor,
				clip = mClip,
				translateX = mTranslateX,
				translateY = mTranslateY
			});
		}

		public virtual void restoreState() {
			if (mStates.Count == 0) {
				return;
			}
			State s = mStates.Pop();
			mTransform = s.transform;
			mAlpha = s.alpha;
			mPenSize = s.penSize;
			mColor = s.color;
			mClip = s.clip;
			mTranslateX = s.translateX;
			mTranslateY = s.translateY;
		}

		// ---- lines and shapes ----

		public virtual void drawLine(int x1, int y1, int x2, int y2) {
			if (mPathMode != null) {
				mPathMode.AddLine(x1 + mTranslateX, y1 + mTranslateY, x2 + mTranslateX, y2 + mTranslateY);
				return;
			}
			System.Drawing.Graphics g = prepare();
			if (g == null) return;
			using (Pen p = pen()) {
				if (x1 == x2 && y1 == y2) {
					g.FillRectangle(p.Brush, x1 + mTranslateX, y1 + mTranslateY, 1, 1);
				} else {
					g.DrawLine(p, x1 + mTranslateX, y1 + mTranslateY, x2 + mTranslateX, y2 + mTranslateY);
				}
			}
		}

		public virtual void drawRect(int x, int y, int width, int height) {
			System.Drawing.Graphics g = prepare();
			if (g == null) return;
			using (Pen p = pen()) {
				g.DrawRectangle(p, x + mTranslateX, y + mTranslateY, width, height);
			}
		}

		public virtual void fillRect(int x, int y, int width, int height) {
			fillRect((float)x, (float)y, (float)width, (float)height);
		}

		public virtual void fillRect(float x, float y, float width, float height) {
			System.Drawing.Graphics g = prepare();
			if (g == null) return;
			using (Brush b = brush()) {
				g.FillRectangle(b, x + mTranslateX, y + mTranslateY, width, height);
			}
		}

		public virtual void drawRoundRect(int x, int y, int width, int height, int arcWidth, int arcHeight) {
			System.Drawing.Graphics g = prepare();
			if (g == null) return;
			using (Pen p = pen())
			using (GraphicsPath path = roundRect(x + mTranslateX, y + mTranslateY, width, height, arcWidth, arcHeight)) {
				g.DrawPath(p, path);
			}
		}

		public virtual void fillRoundRect(int x, int y, int width, int height, int arcWidth, int arcHeight) {
			System.Drawing.Graphics g = prepare();
			if (g == null) return;
			using (Brush b = brush())
			using (GraphicsPath path = roundRect(x + mTranslateX, y + mTranslateY, width, height, arcWidth, arcHeight)) {
				g.FillPath(b, path);
			}
		}

		private static GraphicsPath roundRect(int x, int y, int w, int h, int aw, int ah) {
			GraphicsPath path = new GraphicsPath();
			aw = System.Math.Min(System.Math.Abs(aw), w);
			ah = System.Math.Min(System.Math.Abs(ah), h);
			if (aw == 0 || ah == 0) {
				path.AddRectangle(new Rectangle(x, y, w, h));
				return path;
			}
			path.AddArc(x, y, aw, ah, 180, 90);
			path.AddArc(x + w - aw, y, aw, ah, 270, 90);
			path.AddArc(x + w - aw, y + h - ah, aw, ah, 0, 90);
			path.AddArc(x, y + h - ah, aw, ah, 90, 90);
			path.CloseFigure();
			return path;
		}

		/// <summary>
		/// Angles in degrees, counter-clockwise from three o'clock as in J2ME.
		/// </summary>
		public virtual void drawArc(int x, int y, int width, int height, int startAngle, int arcAngle) {
			System.Drawing.Graphics g = prepare();
			if (g == null || width <= 0 || height <= 0) return;
			using (Pen p = pen()) {
				if (System.Math.Abs(arcAngle) >= 360) {
					g.DrawEllipse(p, x + mTranslateX, y + mTranslateY, width, height);
				} else {
					g.DrawArc(p, x + mTranslateX, y + mTranslateY, width, height, -startAngle, -arcAngle);
				}
			}
		}

		public virtual void fillArc(int x, int y, int width, int height, int startAngle, int arcAngle) {
			System.Drawing.Graphics g = prepare();
			if (g == null || width <= 0 || height <= 0) return;
			using (Brush b = brush()) {
				if (System.Math.Abs(arcAngle) >= 360) {
					g.FillEllipse(b, x + mTranslateX, y + mTranslateY, width, height);
				} else {
					g.FillPie(b, x + mTranslateX, y + mTranslateY, width, height, -startAngle, -arcAngle);
				}
			}
		}

		public virtual void fillTriangle(int x1, int y1, int x2, int y2, int x3, int y3) {
			System.Drawing.Graphics g = prepare();
			if (g == null) return;
			using (Brush b = brush()) {
				g.FillPolygon(b, new Point[] {
					new Point(x1 + mTranslateX, y1 + mTranslateY),
					new Point(x2 + mTranslateX, y2 + mTranslateY),
					new Point(x3 + mTranslateX, y3 + mTranslateY) });
			}
		}

		/// <summary>
		/// (x, y) is the centre.
		/// </summary>
		public virtual void drawCircle(int x, int y, int radius) {
			drawArc(x - radius, y - radius, 2 * radius, 2 * radius, 0, 360);
		}

		public virtual void fillCircle(int x, int y, int radius) {
			fillArc(x - radius, y - radius, 2 * radius, 2 * radius, 0, 360);
		}

		// ---- path mode: drawLine collects segments until endPathMode strokes them at once ----

		public virtual void startPathMode(int x, int y) {
			mPathMode = new GraphicsPath();
			mPathMode.StartFigure();
		}

		/// <summary>
		/// Starts a new figure, so the next line does not join the previous one.
		/// </summary>
		public virtual void movePath(int x, int y) {
			if (mPathMode != null) {
				mPathMode.StartFigure();
			}
		}

		public virtual void endPathMode() {
			GraphicsPath path = mPathMode;
			mPathMode = null;
			if (path == null) return;
			System.Drawing.Graphics g = prepare();
			if (g != null) {
				using (Pen p = pen()) {
					p.LineJoin = LineJoin.Round;
					g.DrawPath(p, path);
				}
			}
			path.Dispose();
		}

		// ---- paths ----

		public virtual void drawPath(valderen.gui.Path p) {
			drawPath(p, 0, 0);
		}

		/// <summary>
		/// Strokes the path moved by (x, y), with the path's effect.
		/// </summary>
		public virtual void drawPath(valderen.gui.Path p, int x, int y) {
			System.Drawing.Graphics g = prepare();
			if (g == null || p == null) return;
			g.TranslateTransform(x + mTranslateX, y + mTranslateY);
			using (Pen pn = pen()) {
				if (p.mEffect != valderen.gui.Path.EFFECT_NONE) {
					pn.LineJoin = LineJoin.Round;
					pn.StartCap = LineCap.Round;
					pn.EndCap = LineCap.Round;
					g.SmoothingMode = SmoothingMode.AntiAlias;
				}
				if (p.mEffect == valderen.gui.Path.EFFECT_DASHED) {
					pn.DashStyle = DashStyle.Dash;
				}
				g.DrawPath(pn, p.mGdiPath);
			}
		}

		internal void fillPath(valderen.gui.Path p, int x, int y) {
			System.Drawing.Graphics g = prepare();
			if (g == null || p == null) return;
			g.TranslateTransform(x + mTranslateX, y + mTranslateY);
			using (Brush b = brush()) {
				g.FillPath(b, p.mGdiPath);
			}
		}

		/// <summary>
		/// A copy of the scale and rotation set on this Graphics.
		/// </summary>
		public virtual pelvabex.gui.Matrix getCurrentTransformation() {
			pelvabex.gui.Matrix m = new pelvabex.gui.Matrix();
			m.mMatrix = mTransform.Clone();
			return m;
		}

		public virtual void setCurrentTransformation(pelvabex.gui.Matrix m) {
			mTransform = m != null && m.mMatrix != null ? m.mMatrix.Clone() : new Matrix();
		}

		// ---- text ----

		public virtual void drawString(string str, int x, int y, int anchor) {
			drawText(str, mFont.mNativeFont, x, y, 0, anchor);
		}

		/// <summary>
		/// Text of the given pixel size, turned by angle degrees clockwise about (x, y), anchored
		/// top left.
		/// </summary>
		public virtual void drawString(string str, int size, int x, int y, int angle) {
			drawString(str, size, x, y, angle, TOP | LEFT);
		}

		public virtual void drawString(string str, int size, int x, int y, int angle, int anchor) {
			using (System.Drawing.Font f = new System.Drawing.Font(mFont.mNativeFont.FontFamily, System.Math.Max(1, size), mFont.mNativeFont.Style, GraphicsUnit.Pixel)) {
				drawText(str, f, x, y, angle, anchor);
			}
		}

		/// <summary>
		/// mode is the anchor.
		/// </summary>
		public virtual void drawStringMode(string str, int size, int x, int y, int angle, int mode) {
			drawString(str, size, x, y, angle, mode);
		}

		private void drawText(string str, System.Drawing.Font font, int x, int y, int angle, int anchor) {
			if (str == null) return;
			System.Drawing.Graphics g = prepare();
			if (g == null) return;
			using (StringFormat fmt = (StringFormat)StringFormat.GenericTypographic.Clone()) {
				fmt.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap;
				SizeF size = g.MeasureString(str, font, PointF.Empty, fmt);
				float dx = 0;
				float dy = 0;
				if ((anchor & HCENTER) != 0) {
					dx = -size.Width / 2;
				} else if ((anchor & RIGHT) != 0) {
					dx = -size.Width;
				}
				if ((anchor & VCENTER) != 0) {
					dy = -size.Height / 2;
				} else if ((anchor & BOTTOM) != 0) {
					dy = -size.Height;
				} else if ((anchor & BASELINE) != 0) {
					FontFamily ff = font.FontFamily;
					dy = -font.GetHeight(g) * ff.GetCellAscent(font.Style) / ff.GetLineSpacing(font.Style);
				}
				using (Brush b = brush()) {
					if (angle == 0) {
						g.DrawString(str, font, b, x + mTranslateX + dx, y + mTranslateY + dy, fmt);
					} else {
						Matrix old = g.Transform;
						g.TranslateTransform(x + mTranslateX, y + mTranslateY);
						g.RotateTransform(angle);
						g.DrawString(str, font, b, dx, dy, fmt);
						g.Transform = old;
						old.Dispose();
					}
				}
			}
		}

		// ---- images ----

		public virtual void drawImage(Image img, int x, int y, int anchor) {
			if (img == null) return;
			drawImageScaledAnchored(img, new Rectangle(0, 0, img.getWidth(), img.getHeight()), x, y, img.getWidth(), img.getHeight(), anchor, RotateFlipType.RotateNoneFlipNone);
		}

		/// <summary>
		/// The whole image stretched to width x height at (x, y).
		/// </summary>
		public virtual void drawImageScaled(Image img, int x, int y, int width, int height, bool filter) {
			if (img == null) return;
			bool old = mFilterBitmap;
			mFilterBitmap = filter;
			drawImageScaledAnchored(img, new Rectangle(0, 0, img.getWidth(), img.getHeight()), x, y, width, height, TOP | LEFT, RotateFlipType.RotateNoneFlipNone);
			mFilterBitmap = old;
		}

		/// <summary>
		/// The image centred on (x, y), turned by angle degrees clockwise.
		/// </summary>
		public virtual void drawImageRotated(Image img, int x, int y, int angle) {
			if (img == null) return;
			drawImageRotated(img, x - img.getWidth() / 2, y - img.getHeight() / 2, x, y, angle);
		}

		/// <summary>
		/// The image with its top left at (x, y), turned by angle degrees clockwise about (rx, ry).
		/// </summary>
		public virtual void drawImageRotated(Image img, int x, int y, int rx, int ry, int angle) {
			if (img == null) return;
			System.Drawing.Graphics g = prepare();
			if (g == null) return;
			Matrix old = g.Transform;
			using (Matrix m = old.Clone()) {
				m.RotateAt(angle, new PointF(rx + mTranslateX, ry + mTranslateY));
				g.Transform = m;
				drawBitmap(g, img, new Rectangle(0, 0, img.getWidth(), img.getHeight()), new Rectangle(x + mTranslateX, y + mTranslateY, img.getWidth(), img.getHeight()));
				g.Transform = old;
			}
			old.Dispose();
		}

		/// <summary>
		/// Draws the region (xSrc, ySrc, width, height) of src, turned by a Sprite transform, with
		/// the anchor applied to the turned region.
		/// </summary>
		public virtual void drawRegion(Image src, int xSrc, int ySrc, int width, int height, int transform, int xDest, int yDest, int anchor) {
			if (src == null) return;
			RotateFlipType rf = toRotateFlip(transform);
			bool swaps = rf == RotateFlipType.Rotate90FlipNone || rf == RotateFlipType.Rotate270FlipNone
				|| rf == RotateFlipType.Rotate90FlipX || rf == RotateFlipType.Rotate270FlipX;
			int w = swaps ? height : width;
			int h = swaps ? width : height;
			drawImageScaledAnchored(src, new Rectangle(xSrc, ySrc, width, height), xDest, yDest, w, h, anchor, rf);
		}

		/// <summary>
		/// Draws width x height pixels of rgbData (0xAARRGGBB, row i at offset + i*scanlength).
		/// </summary>
		public virtual void drawRGB(int[] rgbData, int offset, int scanlength, int x, int y, int width, int height, bool processAlpha) {
			if (width <= 0 || height <= 0) return;
			int[] px = new int[width * height];
			for (int row = 0; row < height; row++) {
				System.Array.Copy(rgbData, offset + row * scanlength, px, row * width, width);
			}
			Image tmp = Image.createRGBImage(px, width, height, processAlpha);
			drawImage(tmp, x, y, TOP | LEFT);
			tmp.recycle();
		}

		internal static RotateFlipType toRotateFlip(int transform) {
			switch (transform) {
				case Sprite.TRANS_MIRROR: return RotateFlipType.RotateNoneFlipX;
				case Sprite.TRANS_MIRROR_ROT90: return RotateFlipType.Rotate90FlipX;
				case Sprite.TRANS_MIRROR_ROT270: return RotateFlipType.Rotate270FlipX;
				case Sprite.TRANS_ROT90: return RotateFlipType.Rotate90FlipNone;
				case Sprite.TRANS_ROT180: return RotateFlipType.Rotate180FlipNone;
				case Sprite.TRANS_ROT270: return RotateFlipType.Rotate270FlipNone;
				default: return RotateFlipType.RotateNoneFlipNone;
			}
		}

		private void drawImageScaledAnchored(Image img, Rectangle src, int x, int y, int w, int h, int anchor, RotateFlipType rf) {
			System.Drawing.Graphics g = prepare();
			if (g == null) return;
			if ((anchor & HCENTER) != 0) {
				x -= w / 2;
			} else if ((anchor & RIGHT) != 0) {
				x -= w;
			}
			if ((anchor & VCENTER) != 0) {
				y -= h / 2;
			} else if ((anchor & BOTTOM) != 0) {
				y -= h;
			}
			Rectangle dest = new Rectangle(x + mTranslateX, y + mTranslateY, w, h);
			if (rf == RotateFlipType.RotateNoneFlipNone) {
				drawBitmap(g, img, src, dest);
			} else {
				img.flush();
				using (Bitmap part = img.mBitmap.Clone(src, PixelFormat.Format32bppArgb)) {
					part.RotateFlip(rf);
					drawBitmap(g, part, new Rectangle(0, 0, part.Width, part.Height), dest);
				}
			}
		}

		private void drawBitmap(System.Drawing.Graphics g, Image img, Rectangle src, Rectangle dest) {
			if (img == mImage) {
				// Drawing an image onto itself: work from a snapshot.
				img.flush();
				using (Bitmap copy = img.mBitmap.Clone(src, PixelFormat.Format32bppArgb)) {
					drawBitmap(g, copy, new Rectangle(0, 0, copy.Width, copy.Height), dest);
				}
				return;
			}
			img.flush();
			drawBitmap(g, img.mBitmap, src, dest);
		}

		private void drawBitmap(System.Drawing.Graphics g, Bitmap bmp, Rectangle src, Rectangle dest) {
			g.InterpolationMode = mFilterBitmap ? InterpolationMode.Bilinear : InterpolationMode.NearestNeighbor;
			g.PixelOffsetMode = PixelOffsetMode.Half;
			if (mAlpha >= 255) {
				g.DrawImage(bmp, dest, src.X, src.Y, src.Width, src.Height, GraphicsUnit.Pixel);
			} else {
				using (ImageAttributes attr = new ImageAttributes()) {
					ColorMatrix cm = new ColorMatrix();
					cm.Matrix33 = mAlpha / 255f;
					attr.SetColorMatrix(cm);
					g.DrawImage(bmp, dest, src.X, src.Y, src.Width, src.Height, GraphicsUnit.Pixel, attr);
				}
			}
		}

		// ---- surface ----

		/// <summary>
		/// Applies clip and transform to the surface; null when there is none.
		/// </summary>
		private System.Drawing.Graphics prepare() {
			if (mGdi == null) return null;
			mGdi.ResetTransform();
			mGdi.SetClip(mClip);
			if (!mTransform.IsIdentity) {
				mGdi.Transform = mTransform;
			}
			mGdi.SmoothingMode = mPenSize > 1 ? SmoothingMode.AntiAlias : SmoothingMode.None;
			return mGdi;
		}

		private System.Drawing.Color color() {
			System.Drawing.Color c = Color.fromInt(mColor);
			if (mAlpha < 255) {
				c = System.Drawing.Color.FromArgb(c.A * mAlpha / 255, c);
			}
			return c;
		}

		private Pen pen() {
			return new Pen(color(), mPenSize);
		}

		private Brush brush() {
			return new SolidBrush(color());
		}
	}
}
