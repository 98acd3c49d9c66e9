using shared.valderen.lang;
using shared.valderen.microedition.lcdui;

namespace pelvabex.track.graph
{
	/// <summary>
	/// What a track graph shows, as check boxes to put in a form: the speed, heart rate and
	/// altitude series, and the altitude, time and distance texts at the position marker. All are
	/// on at first.
	/// </summary>
	public class GraphOptions : java.lang.ObjectJava
	{
		public CheckBoxItem mGraphOptionSpeed = new CheckBoxItem(StringTable.mTrackStatistic_Prop_ShowSpeed, true);
		public CheckBoxItem mGraphOptionHeartRate = new CheckBoxItem(StringTable.mValueCurHeartRate_Name, true);
		public CheckBoxItem mGraphOptionAlt = new CheckBoxItem(StringTable.mTrackStatistic_AltModel, true);
		public CheckBoxItem mGraphOptionAltInfo = new CheckBoxItem(StringTable.mTrackStatistic_Prop_ShowTrackHeight, true);
		public CheckBoxItem mGraphOptionTimeInfo = new CheckBoxItem(StringTable.mTrackStatistic_Prop_ShowTime, true);
		public CheckBoxItem mGraphOptionDistInfo = new CheckBoxItem(StringTable.mTrackStatistic_Prop_ShowTrackLength, true);
	}
}
