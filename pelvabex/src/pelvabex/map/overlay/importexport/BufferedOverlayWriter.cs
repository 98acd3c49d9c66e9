/*
 * Collects overlays in memory and writes them in one step. Each writeOverlay call only appends to
 * mOverlays. close opens mFilename and hands the whole list to the subclass's storeOverlays, so
 * nothing reaches disk before close.
 */
using System;
using java.io;
using valderen.util;
using pelvabex.util;
using pelvabex.gui;
using pelvabex.map.overlay.style;
using pelvabex.track;
using pelvabex.location;
namespace pelvabex.map.overlay.importexport
{
	public abstract class BufferedOverlayWriter : ObjectJava, IOverlayWriter
	{
		public VectorNS<AOverlay> mOverlays;
		public String mFilename;

		void initMembers()
		{
			mOverlays=new VectorNS<AOverlay>();
		}
		protected BufferedOverlayWriter(String destFilename)
		{
			initMembers();
			mFilename=destFilename;
		}

		public virtual void  writeOverlay(AOverlay ovl)
		{
			mOverlays.addElement(ovl);
		}

		/**
		 * @see IOverlayWriter#storeOverlays(java.io.OutputStream, VectorNS)
		 */
		public abstract void storeOverlays(OutputStream ostream, VectorNS<AOverlay> overlays);

		public virtual void close()
		{
			FileOutputStream fos=null;
			try
			{
				fos=new FileOutputStream(mFilename);
				storeOverlays(fos, mOverlays);
			} finally
			{
				// fos stays null if opening the file throws, and then there is nothing to close.
				// Once the file is open, the finally block closes it even when storeOverlays
				// throws.
				if (fos!=null) fos.close();
			}
		}
		public abstract void setDefaultColor(int color);
	}
}
