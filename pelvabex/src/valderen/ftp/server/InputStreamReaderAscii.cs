/*
 * Reader over an InputStream that turns each byte straight into the char with the same value, 0 to
 * 255, with no character decoding. All other Reader calls pass straight through to the wrapped
 * stream.
 */
namespace valderen.ftp.server
{
	using Reader = java.io.Reader;
	using InputStream = java.io.InputStream;
	
	public class InputStreamReaderAscii : Reader
	{
		public InputStream mIstr;
		
		public byte[] buffer;
		
		private void  initMembers()
		{
			buffer = new byte[2048];
		}
		public InputStreamReaderAscii(InputStream istr)
		{
			initMembers();
			mIstr = istr;
		}
		
		public override int read()
		{
			return mIstr.read();
		}
		
		public override int read(char[] buff)
		{
			return read(buff, 0, buff.Length);
		}
		
		public override int read(char[] buff, int off, int len)
		{
            // The byte buffer grows to at least the char array's length, so reading len bytes fits
            // whenever off + len stays within buff.
            if (buffer.Length < buff.Length)
            {
                buffer = new byte[buff.Length];
            }
			// At end of stream read returns -1, the copy loop is skipped and -1 is passed back.
			int count = mIstr.read(buffer, 0, len);
			for (int i = 0; i < count; i++)
			{
				// Byte 0xE4 becomes char U+00E4; multi-byte sequences are not combined.
				buff[off + i] = (char) buffer[i];
			}
			return count;
		}
		
		public override long skip(long n)
		{
			return mIstr.skip(n);
		}
		
		public override bool ready()
		{
			return mIstr.available() > 0;
		}
		
		public override void  close()
		{
			mIstr.close();
		}
		
		public override void  mark(int readAheadLimit)
		{
			mIstr.mark(readAheadLimit);
		}
		
		public override void  reset()
		{
			mIstr.reset();
		}
		
		public override bool markSupported()
		{
			return mIstr.markSupported();
		}
	}
}
