using java.lang;

namespace javax.microedition.location
{
    public class Coordinates : java.lang.ObjectJava
    {
        public Coordinates(double p0, double p1, float p2)
            :base()
        {
        }
    }

    public class Orientation : java.lang.ObjectJava
    {
        public Orientation(float p0, bool p1, float p2, float p3)
            :base()
        {
        }
    }

    /// <summary>
    /// The fourth argument goes to the base as the third, and the third and fifth are dropped.
    /// </summary>
    public class QualifiedCoordinates : Coordinates
    {
        public QualifiedCoordinates(double p0, double p1, float p2, float p3, float p4)
            : base(p0, p1, p3)
        {
        }
    }
}
