using java.io;

namespace javax.microedition.pim
{
	/// <summary>
	/// Entry to the device's personal data (contacts): opens its lists and converts items from and
	/// to serial formats such as vCard.
	/// </summary>
	public abstract class PIM : java.lang.ObjectJava
	{
		public abstract PIMList openPIMList(int pimListType, int mode);

		public abstract PIMList openPIMList(int pimListType, int mode, string name);

		public abstract string[] supportedSerialFormats(int pimListType);

		public abstract PIMItem[] fromSerialFormat(InputStream istr, string enc);

		public abstract void toSerialFormat(PIMItem item, OutputStream os, string enc, string dataFormat);
	}
}
