/*
 * Each new slot takes its index from a shared static counter, so Gps gets 0 and Map gets 1, and
 * count returns how many slots were created so far.
 */
using java.lang;
namespace shared.valderen.track
{
	public class LocationSourceSlot : ObjectJava
	{
		public static LocationSourceSlot Gps = new LocationSourceSlot();
		public static LocationSourceSlot Map = new LocationSourceSlot();

		public static int currentIndex;

		public int index;

		internal LocationSourceSlot()
		{
			this.index = LocationSourceSlot.currentIndex;
			LocationSourceSlot.currentIndex++;
		}

		public virtual int getIndex()
		{
			return index;
		}

		public static int count()
		{
			return LocationSourceSlot.currentIndex;
		}
	}
}
