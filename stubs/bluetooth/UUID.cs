// Stands in for the JSR-82 UUID that names a Bluetooth service in a service search.
namespace javax.bluetooth
{
	public class UUID
	{
		private readonly long mValue;

		public UUID(long uuidValue)
		{
			mValue = uuidValue;
		}
	}
}
