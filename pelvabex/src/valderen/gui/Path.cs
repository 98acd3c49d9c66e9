namespace valderen.gui {
	using PointF = System.Drawing.PointF;
	using System.Drawing.Drawing2D;
	using javax.microedition.lcdui;

	/// <summary>
	/// A polyline or shape of lines and arcs, stroked or filled on a Graphics in its colour and
	/// pen size. Points further out than CHECK_BORDER are pulled in to that border, which keeps
	/// far off-screen track points from overflowing the renderer.
	/// </summary>
	public class Path : java.lang.ObjectJava {

		/// <summary>
		/// Plain lines.
		/// </summary>
		public const int EFFECT_NONE = 0;

		/// <summary>
		/// Round joins and ends, as tracks are drawn.
		/// </summary>
		public const int EFFECT_NORMAL = 1;

		/// <summary>
		/// Round joins, dashed: the part of a track still ahead.
		/// </summary>
		public const int EFFECT_DASHED = 2;

		public int CHECK_BORDER = 32000;

		internal GraphicsPath mGdiPath = new GraphicsPath();
		internal int mEffect;
		private PointF mPosition;
		private PointF mOrigin;
		private bool mHasLine;

		public Path() {
		}

		/// <summary>
		/// Starts a new figure at (x, y).
		/// </summary>
		public virtual void moveTo(float x, float y) {
			mGdiPath.StartFigure();
			mPosition = clamp(x, y);
		}

		/// <summary>
		/// A line from the current point to (x, y).
		/// </summary>
		public virtual void lineTo(float x, float y) {
			PointF to = clamp(x, y);
			mGdiPath.AddLine(mPosition, to);
			mPosition = to;
			mHasLine = true;
		}

		/// <summary>
		/// Empties the path and starts it at (x, y), its origin when it is drawn at a position.
		/// </summary>
		public virtual void initTo(float x, float y) {
			clean();
			mOrigin = new PointF(x, y);
			moveTo(x, y);
		}

		/// <summary>
		/// Joins the end of the current figure to its start.
		/// </summary>
		public virtual void closePath() {
			mGdiPath.CloseFigure();
		}

		/// <summary>
		/// An arc of the circle of radius r about (centerX, centerY) from startAngle to endAngle,
		/// in degrees clockwise from three o'clock, joined to the current figure. Returns
		/// endAngle, where a following arc can start.
		/// </summary>
		public virtual float addArc(float centerX, float centerY, float r, float startAngle, float endAngle) {
			if (r > 0) {
				mGdiPath.AddArc(centerX - r, centerY - r, 2 * r, 2 * r, startAngle, endAngle - startAngle);
				mPosition = mGdiPath.GetLastPoint();
				mHasLine = true;
			}
			return endAngle;
		}

		/// <summary>
		/// Removes every point.
		/// </summary>
		public virtual void clean() {
			mGdiPath.Reset();
			mHasLine = false;
		}

		public virtual bool isClean() {
			return mGdiPath.PointCount == 0;
		}

		public virtual bool hasLine() {
			return mHasLine;
		}

		/// <summary>
		/// EFFECT_NONE, EFFECT_NORMAL or EFFECT_DASHED for the following draw calls; g is the
		/// surface they will draw on.
		/// </summary>
		public virtual void setEffect(int effect, Graphics g) {
			mEffect = effect;
		}

		public virtual void draw(Graphics g) {
			g.drawPath(this);
		}

		/// <summary>
		/// Stroked with its origin (the point of initTo, else 0,0) at (x, y).
		/// </summary>
		public virtual void draw(Graphics g, int x, int y) {
			g.drawPath(this, x - (int)mOrigin.X, y - (int)mOrigin.Y);
		}

		public virtual void fill(Graphics g) {
			g.fillPath(this, 0, 0);
		}

		public virtual void fill(Graphics g, int x, int y) {
			g.fillPath(this, x - (int)mOrigin.X, y - (int)mOrigin.Y);
		}

		/// <summary>
		/// A copy with every coordinate multiplied by scale.
		/// </summary>
		public virtual Path getScaledPath(float scale) {
			Path scaled = new Path();
			scaled.CHECK_BORDER = CHECK_BORDER;
			scaled.mEffect = mEffect;
			scaled.mHasLine = mHasLine;
			scaled.mGdiPath = (GraphicsPath)mGdiPath.Clone();
			using (Matrix m = new Matrix()) {
				m.Scale(scale, scale);
				scaled.mGdiPath.Transform(m);
			}
			scaled.mPosition = new PointF(mPosition.X * scale, mPosition.Y * scale);
			return scaled;
		}

		private PointF clamp(float x, float y) {
			float b = CHECK_BORDER;
			return new PointF(System.Math.Max(-b, System.Math.Min(b, x)), System.Math.Max(-b, System.Math.Min(b, y)));
		}
	}
}
