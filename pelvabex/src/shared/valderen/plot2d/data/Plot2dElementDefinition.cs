/*
 * Describes one plotted series: its points, draw style and an x and y AxisDefinition. Construction
 * computes the bounds and sets each axis end from the maximum coordinates. getPointsScaled then
 * maps points into a pixel box using each axis start and scale.
 */
using shared.valderen.util;
using shared.valderen.geometry;
using shared.valderen;
using Point2d = valderen.clustering.Point2d;

namespace shared.valderen.plot2d.data
{
public class Plot2dElementDefinition : java.lang.ObjectJava
{
    public string name;
    public Point2d[] points;
	public ElementStyle style;
	public BoundingCircle boundingBox;
	public AxisDefinition xAxis;
	public AxisDefinition yAxis;


	private void initMembers() //@UsedByClassGenerator
	{
		style = new ElementStyle();
		xAxis = new AxisDefinition();
		yAxis = new AxisDefinition();
	}
	/**
	 * @param name
	 * @param points
	 */
	public Plot2dElementDefinition(string name, Point2d[] points)
    {
		// This must run before calculateBoundingBox, which needs the axis objects.
		initMembers();

		this.name = name;
		this.points = points;

		calculateBoundingBox();
	}

	/**
	 * @param color
	 *
	 * @return yourself
	 */
	public virtual Plot2dElementDefinition setColor(int color)
	{
		style.setColor(color);
		return this;
	}

	public virtual ElementStyle getStyle()
	{
		return style;
	}

	public virtual AxisDefinition getAxisX()
	{
		return xAxis;
	}

	public virtual AxisDefinition getAxisY()
	{
		return yAxis;
	}

	public virtual Point2d[] getPoints()
	{
		return points;
	}

	public virtual Point2d[] getPointsScaled(Box2d box, bool flipY)
	{
        // An axis start stays 0 unless calcStartValue was called. For x from 0 to 2400 in a
        // 240-pixel box, the scale is 0.1, so x = 1200 lands 120 pixels right of box.getX().
        var scaleX = getAxisX().getScale(box.getWidth());
        var minX = getAxisX().getStart();
        var minY = getAxisY().getStart();
        var scaleY = getAxisY().getScale(box.getHeight());
		float posX = box.getX();
		float posY = box.getY();
		float height = box.getHeight();
		Point2d[] points = getPoints();
		Point2d[] scaled = new Point2d[points.Length];

		for (var i = 0; i < points.Length; ++i)
		{
			var x = posX + (points[i].x - minX) * scaleX;
			var y = (points[i].y - minY) * scaleY;
			// With flipY, the axis start lands at posY plus height and the axis end at posY.
			var yy = posY + (flipY ? flipYpos(y, height) : y);

			scaled[i] = new Point2d(x, yy);
		}

		return scaled;
	}

	public static double flipYpos(double y, double height)
	{
		return height - y;
	}

	public virtual float getMaxX()
	{
		return (float)boundingBox.getMaxX();
	}

	public virtual float getMaxY()
	{
		return (float)boundingBox.getMaxY();
	}

	public virtual float getMinY()
	{
		return (float)boundingBox.getMinY();
	}

	/**
	 * calculate boundings
	 * calculate axis values
	 */
	public virtual void calculateBoundingBox()
	{
		BoundingCircle bounds = new BoundingCircle();

		foreach (Point2d point in points)
		{
			bounds.addPoint(point.x, point.y);
		}

		boundingBox = bounds;

		// Only end values are set here. Callers wanting a non-zero start call calcStartValue
		// afterwards, and that call requires this step first.
		getAxisX().calcEndValue(bounds.getMaxX());
		getAxisY().calcEndValue(bounds.getMaxY());
	}
}
}
