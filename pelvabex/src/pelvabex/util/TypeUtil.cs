/*
 * Reads and writes 16-bit values in record arrays, big-endian in byte arrays and as decimal text
 * in string arrays.
 */
using java.lang;

namespace pelvabex.util
{
	public class TypeUtil : java.lang.ObjectJava
	{
		public static short getShort(int offset, byte[] rec)
		{
			// Bytes 0xFF, 0xFE at offset read as -2 because the result is cast to short.
			return (short) (((rec[offset] & 0xff) << 8) | (rec[offset+1] & 0xff));
		}

		public static void  setShort(int offset, byte[] rec, int v)
		{
			// Only the low 16 bits of v are stored, so 0x1234 becomes 0x12 followed by 0x34.
			rec[offset]   = (byte)((short)((v >> 8) & 0xff));
			rec[offset+1] = (byte)((short)((v >> 0) & 0xff));
		}
		
		public static short getShort(int offset, string[] rec)
		{
			return java.lang.ShortJava.parseShort(rec[offset]);
		}

		public static void setShort(int offset, string[] rec, int v)
		{
			rec[offset] = v + "";
		}
	}
}
