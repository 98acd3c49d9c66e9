/*
 * Decodes fixed-width integers and doubles from any IByteBuffer. Every numeric read goes through
 * readNumeric, which fills a shared 8-byte scratch array and assembles the value byte by byte. The
 * LittleEndian and BigEndian constants are the flag values passed as the bigEndian argument.
 */
namespace shared.valderen.io
{
    public class ByteBufferReader : java.lang.ObjectJava
    {

        public static bool LittleEndian = false;
        public static bool BigEndian = true;

        public IByteBuffer mByteBuffer;

        public ByteBufferReader(IByteBuffer byteBuffer)
        {
            mByteBuffer = byteBuffer;
        }

        /// <summary>
        /// Unlike the three-argument overload, this throws when fewer than count bytes arrive.
        /// </summary>
        public virtual byte[] readBytes(int count)
        {
            byte[] ret = new byte[count];
            int bytesRead = mByteBuffer.readBytes(ret, 0, count);
            if (bytesRead != count)
            {
                throw new java.lang.RuntimeException("readBytes not enough bytes read, read:" + bytesRead + " expected: " + count);
            }
            return ret;
        }

        public virtual int readBytes(byte[] data, int offset, int count)
        {
            return mByteBuffer.readBytes(data, offset, count);
        }

        public virtual long getPosition()
        {
            return mByteBuffer.getPosition();
        }

        public virtual bool isEndOfBuffer()
        {
            return mByteBuffer.isEndOfBuffer();
        }

        public virtual int readInt(bool bigEndian)
        {
            return (int)readNumeric(4, bigEndian);
        }

        /// <summary>
        /// With one byte, byte order makes no difference; readUnsignedByte gives the same byte as a
        /// 0 to 255 int.
        /// </summary>
        public virtual byte readByte()
        {
            return (byte)readNumeric(1, LittleEndian);
        }

        public virtual int readUnsignedByte()
        {
            return (int)readNumeric(1, LittleEndian);
        }

        public virtual short readShort(bool bigEndian)
        {

            // The cast keeps the low 16 bits, so the bytes FF FF give -1.
            return (short)readNumeric(2, bigEndian);
        }

        public virtual long readLong(bool bigEndian)
        {
            return readNumeric(8, bigEndian);
        }

        public virtual double readDouble(bool bigEndian)
        {
            // The eight bytes are taken as the bit pattern of an IEEE 754 double.
            return java.lang.DoubleJava.longBitsToDouble(readLong(bigEndian));
        }

        public virtual void skip(long len)
        {
            mByteBuffer.skip(len);
        }

        /// <summary>
        /// Shared by every instance and overwritten on each numeric read.
        /// </summary>
        public static byte[] bytes8 = new byte[8];

        public virtual long readNumeric(int len, bool bigEndian)
        {
            int bytesRead = mByteBuffer.readBytes(bytes8, 0, len);
            if (bytesRead != len)
            {
                throw new java.lang.RuntimeException("readintNumeric(" + len + ") failed, only \"" + bytesRead + "\" bytes read!");
            }
            long value = 0;
            for (int i = 0; i < len; i++)
            {
                // The byte at position idx goes to bit offset 8*i. Big-endian bytes 12 34: i=0
                // takes idx 1 (0x34) at shift 0, i=1 takes idx 0 (0x12) at shift 8, giving 0x1234.
                int idx = bigEndian ? len - 1 - i : i;
                long cur = bytes8[idx] & 0xFF;
                // Each byte fills its own eight bits, so the XOR acts as an OR.
                value ^= cur << (8 * i);
            }
            return value;
        }
    }
}
