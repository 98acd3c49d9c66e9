/*
 * A threshold distance that grows with speed: the larger of a fixed meter distance and the
 * distance travelled at the given speed in a set number of seconds.
 */
namespace shared.valderen.nav.impl
{
    public class AlgorithmicDistance : java.lang.ObjectJava
    {
        public int meters;
        public int seconds;

        public const int MaxSpeedMetersPerSeconds = 30;
        public const int MinSpeedMetersPerSeconds = 1;

        public AlgorithmicDistance(int distanceMeters, int distanceSeconds)
        {
            meters = distanceMeters;
            seconds = distanceSeconds;
        }

        public virtual int getDistanceInMeters(double velocityMetersPerSeconds)
        {
            int secondsDistance = 0;
            // Speeds outside the open range 1 to 30 m/s count as zero. With 100 m and 10 s: 15 m/s
            // gives 150, 5 m/s gives 100, and 35 m/s gives 100.
            if (1 < velocityMetersPerSeconds && velocityMetersPerSeconds < 30)
            {
                secondsDistance = (int)(velocityMetersPerSeconds * seconds);
            }
            return System.MathJava.max(meters, secondsDistance);
        }
    }
}
