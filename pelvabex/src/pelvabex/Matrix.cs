namespace pelvabex
{
	namespace gui
	{
        using System.Drawing.Drawing2D;

        /// <summary>
        /// Wraps a GDI+ matrix; the default constructor leaves it null until setValues is called.
        /// </summary>
        public class Matrix
        {
            internal System.Drawing.Drawing2D.Matrix mMatrix;
            public Matrix()
            {
            }

            public Matrix(Matrix matrix)
            {
                // Copy constructor fails if the source matrix has no values yet.
                this.mMatrix = matrix.mMatrix.Clone();
            }

            //$ADD virtual(this, Matrix, setValues)
            public void setValues(float[] p)
            {
                // Needs at least six values, in the order m11, m12, m21, m22, dx, dy.
                this.mMatrix = new System.Drawing.Drawing2D.Matrix(p[0], p[1], p[2], p[3], p[4], p[5]);
            }

            //$ADD virtual(this, Matrix, postTranslate)
            public void postTranslate(float dx, float dy)
            {
                // GDI+ prepends by default, so the order is given explicitly to apply this
                // after the existing transform.
                this.mMatrix.Translate(dx, dy, MatrixOrder.Append);
            }

            //$ADD virtual(this, Matrix, postRotate)
            public void postRotate(float angle)
            {
                this.mMatrix.Rotate(angle, MatrixOrder.Append);
            }

            //$ADD virtual(this, Matrix, postScale)
            public void postScale(float sx, float sy)
            {
                this.mMatrix.Scale(sx, sy, MatrixOrder.Append);
            }

            //$ADD virtual(this, Matrix, postSkew)
            public void postSkew(float x, float y)
            {
                this.mMatrix.Shear(x, y, MatrixOrder.Append);
            }
            
            //$ADD virtual(this, Matrix, preConcat)
            public void preConcat(Matrix matrix)
            {
                // Prepend: the argument's transform is applied before this one.
                this.mMatrix.Multiply(matrix.mMatrix, MatrixOrder.Prepend);
            }

        } //class
	} //package
} //package
