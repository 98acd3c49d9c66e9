namespace pelvabex.statistic
{
	/// <summary>
	/// Track states the statistic values are updated with. STANDSTILL is the state
	/// StatisticProvider passes for a position given directly (an opened track's coordinate or the
	/// first fix): the value takes it as it is, without filtering or deltas.
	/// </summary>
	public class TrackManagement
	{
		public const int TRACKSTATE_STANDSTILL = AStatisticValue.DIRECT_SET;
	}
}
