/*
 * Holds a 128-bit identifier as two longs and converts to and from System.Guid through its 16-byte
 * array. Bytes 0 to 7 become low and bytes 8 to 15 become hi. ToString rebuilds the Guid with the
 * same split, so text from ToString parses back through fromString to equal halves.
 */
using System;

namespace java.util
{
	/**
	 * Emmulate the UUID implementation of Java but don't care of all dirty details :)
	 */
	public class UUID
	{
		public UUID(long hi, long low)
		{
			this.low = low;
			this.hi = hi;
		}
		
		private UUID(Guid guid)
		{
			// BitConverter reads in machine byte order, and ToString writes back in the same
			// order.
			byte[] data = guid.ToByteArray();
			low = BitConverter.ToInt64(data, 0);
			hi = BitConverter.ToInt64(data, 8);
		}
		
		public static UUID randomUUID()
		{
			return new UUID (Guid.NewGuid());
		}

		public override string ToString()
		{
			byte[] lsb = BitConverter.GetBytes(low);
			byte[] msb = BitConverter.GetBytes(hi);
			return new Guid(concat(lsb, msb)).ToString();
		}
		
		private static byte[] concat(byte[] b1, byte[] b2)
		{
			byte[] concat = new byte[b1.Length + b2.Length];
			Array.Copy(b1, 0, concat, 0, b1.Length);
			Array.Copy(b2, 0, concat, b1.Length, b2.Length);
			return concat;
		}
			
		public static UUID fromString(string str)
		{
			return new UUID(new Guid(str));
		}

		
		public long getLeastSignificantBits()
		{
			return low;
		}
		
		public long getMostSignificantBits()
		{
			return hi;
		}
		
		private long low;
		private long hi;
		
		public override bool Equals(object obj)
		{
			UUID uuid = obj as UUID;
			return uuid != null && low == uuid.low && hi == uuid.hi;
		}

		public override int GetHashCode()
		{
			// Only the low 32 bits of low feed the hash. Equal UUIDs still hash alike, since
			// Equals compares both halves.
			return (int)(low & 0xffffffffL);
		}	
	}
}
