namespace pelvabex.util
{
	/// <summary>
	/// A 2D affine transform of points (x' = m00 x + m01 y + m02, y' = m10 x + m11 y + m12),
	/// as the map turns screen points with the map rotation. A new transform is the identity.
	/// </summary>
	public class AffineTransform : java.lang.ObjectJava
	{
		public double m00 = 1, m01, m02;
		public double m10, m11 = 1, m12;

		public virtual void setToIdentity()
		{
			m00 = 1; m01 = 0; m02 = 0;
			m10 = 0; m11 = 1; m12 = 0;
		}

		/// <summary>Rotation by theta (radians; positive turns x towards y) around the origin.</summary>
		public virtual void setToRotation(double theta)
		{
			setToRotation(theta, 0, 0);
		}

		/// <summary>Rotation by theta (radians; positive turns x towards y) around (anchorx, anchory).</summary>
		public virtual void setToRotation(double theta, double anchorx, double anchory)
		{
			double sin = System.Math.Sin(theta);
			double cos = System.Math.Cos(theta);
			m00 = cos; m01 = -sin;
			m10 = sin; m11 = cos;
			m02 = anchorx - anchorx * cos + anchory * sin;
			m12 = anchory - anchorx * sin - anchory * cos;
		}

		/// <summary>
		/// Transforms num_pts points stored as x,y pairs; source and destination may be the same
		/// array.
		/// </summary>
		public virtual void transform(float[] src, int src_off, float[] dst, int dst_off, int num_pts)
		{
			for (int i = 0; i < num_pts; i++)
			{
				double x = src[src_off + i * 2];
				double y = src[src_off + i * 2 + 1];
				dst[dst_off + i * 2] = (float) (m00 * x + m01 * y + m02);
				dst[dst_off + i * 2 + 1] = (float) (m10 * x + m11 * y + m12);
			}
		}
	}
}
