// Stand-in for the Foxit PDF SDK for .NET (foxit.common.fxcrt): points, rects and the 2D matrix
// that 010's FoxitUtil maps page space to device space with.
namespace foxit.common.fxcrt
{
    public class PointF
    {
        public float x;
        public float y;

        public PointF(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public class RectF
    {
        public float left;
        public float bottom;
        public float right;
        public float top;

        public RectF(float left, float bottom, float right, float top)
        {
            this.left = left;
            this.bottom = bottom;
            this.right = right;
            this.top = top;
        }

        /// <summary>Transforms the rect by m and normalises it.</summary>
        public void Transform(Matrix2D m)
        {
            float x1 = left, y1 = bottom, x2 = right, y2 = top;
            m.TransformPoint(ref x1, ref y1);
            m.TransformPoint(ref x2, ref y2);
            left = System.Math.Min(x1, x2);
            right = System.Math.Max(x1, x2);
            bottom = System.Math.Min(y1, y2);
            top = System.Math.Max(y1, y2);
        }
    }

    /// <summary>Affine matrix: x' = a*x + c*y + e, y' = b*x + d*y + f.</summary>
    public class Matrix2D
    {
        public float a = 1, b, c, d = 1, e, f;

        /// <summary>Sets this matrix to the inverse of m.</summary>
        public void SetReverse(Matrix2D m)
        {
            float det = m.a * m.d - m.b * m.c;
            a = m.d / det; b = -m.b / det; c = -m.c / det; d = m.a / det;
            e = -(m.e * a + m.f * c);
            f = -(m.e * b + m.f * d);
        }

        public void TransformPoint(ref float x, ref float y)
        {
            float nx = a * x + c * y + e;
            y = b * x + d * y + f;
            x = nx;
        }
    }
}
