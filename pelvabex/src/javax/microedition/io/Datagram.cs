namespace javax.microedition.io
{
	/// <summary>
	/// Plain holder of address, buffer, offset and length; nothing is copied or validated, so the
	/// caller keeps ownership of the buffer passed to setData.
	/// </summary>
	public class Datagram
	{
		string mAddress;
		byte[] mData;
		int mDataLength;
		int mOffset;

		/// <summary>
		/// Gets the address of this datagram.
		/// </summary>
		/// <returns> the address of this datagram </returns>
		public string getAddress()
		{
			// May be null until one of the setAddress overloads is called.
			return mAddress;
		}

		/// <summary>
		/// Gets the data buffer of this datagram. The offset associated with this
		/// datagram may not typically be 0.
		/// </summary>
		/// <returns> buffer containing this datagram's data </returns>
		public byte[] getData()
		{
			// Valid bytes run from getOffset() for getLength() bytes, not from index 0.
			return mData;
		}

		/// <summary>
		/// Gets the length of the valid data in the datagram.
		/// </summary>
		/// <returns> length of the valid data in the datagram </returns>
		public int getLength()
		{
			return mDataLength;
		}

		/// <summary>
		/// Gets the offset into the datagram's data buffer at which valid data
		/// begins.
		/// </summary>
		/// <returns> offset into the datagram's data buffer at which valid data begins </returns>
		public int getOffset()
		{
			return mOffset;
		}

		/// <summary>
		/// Resets the data in a datagram to its default value(s). This
		/// implementation leaves the datagram unchanged.
		/// </summary>
		public void reset()
		{
		}

		/// <summary>
		/// Sets the address for this datagram from another datagram.
		/// </summary>
		/// <param name="reference"> datagram with the address to use </param>
		public void setAddress(Datagram reference)
		{
			// Throws NullReferenceException when reference is null.
			mAddress = reference.getAddress();
		}

		/// <summary>
		/// Sets the address for the datagram from a string. The address argument
		/// takes a form that corresponds to the type of connection with which the
		/// datagram will be used. For instance, with CLDC the address may be in the
		/// URL form:<BR>
		/// <CODE>datagram://host:port</CODE><BR>
		/// or<BR>
		/// <CODE>datagram://:port</CODE> for a local datagram open.
		/// </summary>
		/// <param name="addr"> address to use </param>
		public void setAddress(string addr)
		{
			mAddress = addr;
		}

		/// <summary>
		/// Sets the data buffer, length, and offset to the given values. The
		/// datagram object's fields are updated to match these new values.
		/// </summary>
		/// <param name="buffer"> new data buffer </param>
		/// <param name="offset"> new offset into the buffer </param>
		/// <param name="len"> new length </param>
		public void setData(byte[] buffer, int offset, int len)
		{
			// Stores the array reference itself, so later changes by the caller show through
			// getData.
			mData = buffer;
			mOffset = offset;
			mDataLength = len;
		}

		/// <summary>
		/// Sets the length for the datagram.
		/// </summary>
		/// <param name="len"> new length </param>
		public void setLength(int len)
		{
			// Only the length changes; it is not checked against the buffer size or offset.
			mDataLength = len;
		}
	} 
}
