/*
 * Keeps a rolling average of the altitude statistic. Each update copies the current altitude value
 * from the shared statistic provider into a fixed-size ring buffer, and every getter reports the
 * mean of what the buffer holds. Buffer access in update and the getters happens under a lock on
 * the buffer.
 */
using System;
using pelvabex.statistic.helper;
using shared.valderen.location;

namespace pelvabex.statistic.values
{
    public class StatisticValueAltitudeAverage : AStatisticValue
    {
        public static int KEY = -3000000;  //ensure KEY to be unique, all int
        public static String NAME = "test";
        public static String DESCRIPTION = "test";
        public RingBuffer mWindow;
        /// <summary>
        /// Capacity of 3600 * 5 = 18000 samples.
        /// </summary>
        public const int WINDOWSIZE = 3600 * 5;
        public IStatisticProvider mStatisticProvider;
        public int mKeyAltitude;

        private void initMembers()
        {
            mWindow = null;
            mStatisticProvider = null;
            mKeyAltitude = UNDEFINED;
        }

        public StatisticValueAltitudeAverage(int _key)
            : base(_key, NAME, DESCRIPTION, "hot_menu.svg", 6)
        {
            initMembers();

            // KEY is static, so every instance shares it and it holds the key passed to the most
            // recently built instance.
            KEY = _key;
            mWindow = new RingBuffer(WINDOWSIZE);
            mKeyAltitude = StatisticValueAltitude.KEY;
            mStatisticProvider = StatisticProvider.getInstance();
        }

        public override void update(ILocation _location, int state)
        {
            // Invalid altitude readings are skipped, so they neither enter the average nor count
            // as samples.
            if (mStatisticProvider.getStatistcValue(mKeyAltitude).isValid())
            {
                lock (mWindow)
                {
                    mWindow.insertElement(mStatisticProvider.getStatistcValue(mKeyAltitude).getIntValue());
                }
            }
        }

        public override String getFromatedValue()
        {
            lock(mWindow)
            {
                return java.lang.StringJava.valueOf(mWindow.calcMean());
            }
        }

        public override int getIntValue()
        {
            lock (mWindow)
            {
                return mWindow.calcMeanInt();
            }
        }

        public override float getFloatValue()
        {
            lock (mWindow)
            {
                return mWindow.calcMean();
            }
        }

        public override void reset()
        {
            // Empties the window, so later means cover only samples inserted after the reset.
            mWindow.deleteElements();
        }
    }
}
