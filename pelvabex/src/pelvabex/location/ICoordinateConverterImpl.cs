/*
 * Holds one shared static ICoordinateConverter field, NoCoordinateConversion; both constructors
 * are empty.
 */
namespace pelvabex.location
{
	public class ICoordinateConverterImpl
	{
		public static ICoordinateConverter NoCoordinateConversion;
		public ICoordinateConverterImpl()
		{
		}
		static ICoordinateConverterImpl()
		{
		}
	}
}
