namespace pelvabex.statistic.helper
{
	using AStatisticValue = pelvabex.statistic.AStatisticValue;
	using IStatisticListener = pelvabex.statistic.IStatisticListener;
	using StatisticProvider = pelvabex.statistic.StatisticProvider;
	using StatisticValueSpeed = pelvabex.statistic.values.StatisticValueSpeed;

	/// <summary>
	/// Guesses how the user moves from the current speed: 1 walking, 2 biking, 3 driving (the codes
	/// the statistic filters compare with). It listens to the provider and reclassifies on every
	/// change; until a speed is known it answers walking.
	/// </summary>
	public class MovementType : java.lang.ObjectJava, IMovementType, IStatisticListener
	{
		public const int WALKING = 1;
		public const int BIKING = 2;
		public const int DRIVING = 3;

		/// <summary>
		/// Upper speed limits in km/h of walking and biking.
		/// </summary>
		public const float MAX_WALKING_KMH = 10f;
		public const float MAX_BIKING_KMH = 35f;

		public int mMovementType = WALKING;

		public virtual int getMovementType()
		{
			return mMovementType;
		}

		public virtual void notifyStatisticValueChange(int reason)
		{
			AStatisticValue speed = StatisticProvider.getInstance().getStatistcValue(StatisticValueSpeed.KEY);
			if (speed == null || !speed.isValid() || speed.mUpdateValueInt == AStatisticValue.UNDEFINED)
				return;

			float kmh = speed.getFloatValue();
			if (kmh <= MAX_WALKING_KMH)
				mMovementType = WALKING;
			else if (kmh <= MAX_BIKING_KMH)
				mMovementType = BIKING;
			else
				mMovementType = DRIVING;
		}
	}
}
