using java.io;

namespace shared.valderen.io.pk
{
	/// <summary>
	/// The header at the start of a ".pk2" package (info text, link, icon, size, block count).
	/// The layout of the header is described nowhere in the program, so none is read: read
	/// answers false, and a download checked with it goes on without header data (no size, no
	/// blocks), as FileDB.getPk2Header answers null.
	/// </summary>
	public class Pk2Header : java.lang.ObjectJava, IHeaderMetaInfo
	{
		public virtual bool read(InputStream is2)
		{
			return false;
		}

		public virtual string getInfo()
		{
			return null;
		}

		public virtual string getInfoUrl()
		{
			return null;
		}

		public virtual byte[] getIconData()
		{
			return null;
		}

		public virtual long getSize()
		{
			return 0;
		}

		public virtual long getBlockCount()
		{
			return 0;
		}
	}
}
