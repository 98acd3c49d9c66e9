/*
 * Buffers overlays in memory and writes them all in one pass when closed. writeOverlay only
 * appends to mOverlays, and close opens the destination file and passes the stream with the whole
 * list to the subclass's storeOverlays.
 */
using java.lang;
using java.io;
using shared.valderen.util;
using System.Runtime.CompilerServices;

namespace shared.valderen.map.overlay.importexport
{
	public abstract class BufferedOverlayWriter : java.lang.ObjectJava, IOverlayWriter
	{
		public VectorNS<AOverlay> mOverlays;

		public string mFilename;

		private void initMembers()
		{
			mOverlays = new VectorNS<AOverlay>();
		}

		protected BufferedOverlayWriter(string destFilename) : base()
		{
			initMembers();
			mFilename = destFilename;
		}

		public virtual void writeOverlay(AOverlay ovl)
		{
			mOverlays.addElement(ovl);
		}

		public virtual void close()
		{
			FileOutputStream fos = null;

			try 
			{
				fos = new FileOutputStream(mFilename);
				storeOverlays(fos, mOverlays);
			}
			finally
			{
				// The stream is closed even when storeOverlays throws.
				if(fos != null) fos.close();
			}
		}

		public abstract void storeOverlays(OutputStream ostream, VectorNS<AOverlay> overlays);

		public abstract void setDefaultColor(int color);
	}
}
