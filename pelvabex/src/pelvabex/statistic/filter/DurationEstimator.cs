/*
 * Estimates the time remaining to a destination from successive remaining-distance readings. The
 * speed is re-estimated only when the distance has changed by more than 50 m since the stored
 * reference reading, which then becomes the new reference. The estimated time is the current
 * distance divided by that speed, or 0 while the speed is not positive.
 */
using System;
using java.lang;
using shared.valderen.util;

namespace pelvabex.statistic.filter
{
	public class DurationEstimator : ObjectJava
	{

		public const int mChangeThresholdForUpdatingSpeed = 50; // if the distance value decreases about 50m -> update mEstimatedSpeed

		public long mLastDistanceToDestinationPointTimeStamp;
		public double mLastDistanceToDestination; // in meter	

		public double mEstimatedSpeed;	// in meter/second
		public double mEstimatedTime;	// in seconds


		public virtual void updateValue(double value, long curTime)
		{
			// A time of zero or less is replaced by the current system clock.
			if (curTime <= 0)
			{
				curTime = SystemJava.currentTimeMillis();
			}

			if (mLastDistanceToDestinationPointTimeStamp == 0)
			{
				mLastDistanceToDestinationPointTimeStamp = curTime;
				mLastDistanceToDestination = value;
			}
			else
			{
				double distanceChange = mLastDistanceToDestination - value;
				if (MathUtil.absDouble(distanceChange) > mChangeThresholdForUpdatingSpeed)
				{
					if (distanceChange > 0)
					{
						double durationSeconds = (curTime - mLastDistanceToDestinationPointTimeStamp)/1000.0;
						mEstimatedSpeed = distanceChange/durationSeconds;
					}
					else
					{
						// Moving more than 50 m further away sets the speed to 0, so the estimate
						// reads 0 until a later approach of more than 50 m.
						mEstimatedSpeed = 0;
					}

					mLastDistanceToDestinationPointTimeStamp = curTime;
					mLastDistanceToDestination = value;
				}
			}

			if (mEstimatedSpeed > 0)
			{
				mEstimatedTime = value/mEstimatedSpeed;
			}
			else
			{
				mEstimatedTime = 0;
			}
		}

		public virtual void reset()
		{
			// The speed survives a reset, so the first reading after it still gets an estimate
			// from the old speed.
			mLastDistanceToDestinationPointTimeStamp = 0;
			mLastDistanceToDestination = 0;
		}

		public virtual double getEstimatedDurationSeconds()
		{
			return mEstimatedTime;
		}

	}
}
