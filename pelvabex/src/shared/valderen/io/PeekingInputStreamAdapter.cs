namespace shared.valderen.io
{
	/// <summary>
	/// An input stream that can show its next bytes ahead (as a stream of their own) and still
	/// hands them out when read.
	/// </summary>
	public class PeekingInputStreamAdapter : java.io.InputStream
	{
		public java.io.InputStream mInput;
		public byte[] mPeeked = new byte[0];
		public int mPeekedPos;

		public PeekingInputStreamAdapter(java.io.InputStream input)
		{
			mInput = input;
		}

		/// <summary>
		/// Up to count of the next bytes (fewer at the end of the stream), not consumed.
		/// </summary>
		public virtual java.io.InputStream peekDataAsStream(int count)
		{
			int have = mPeeked.Length - mPeekedPos;
			if (have < count)
			{
				byte[] more = new byte[count];
				System.Array.Copy(mPeeked, mPeekedPos, more, 0, have);
				while (have < count)
				{
					int n = mInput.read(more, have, count - have);
					if (n <= 0)
					{
						break;
					}
					have += n;
				}
				mPeeked = new byte[have];
				System.Array.Copy(more, mPeeked, have);
				mPeekedPos = 0;
			}
			return new java.io.ByteArrayInputStream(mPeeked, mPeekedPos, System.Math.Min(count, have));
		}

		public override int read()
		{
			if (mPeekedPos < mPeeked.Length)
			{
				return mPeeked[mPeekedPos++] & 0xff;
			}
			return mInput.read();
		}

		public override int read(byte[] b, int off, int len)
		{
			int have = mPeeked.Length - mPeekedPos;
			if (have > 0)
			{
				int n = System.Math.Min(have, len);
				System.Array.Copy(mPeeked, mPeekedPos, b, off, n);
				mPeekedPos += n;
				return n;
			}
			return mInput.read(b, off, len);
		}

		public override void close()
		{
			mInput.close();
		}
	}
}
