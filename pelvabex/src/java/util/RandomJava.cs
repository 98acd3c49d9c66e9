using java.lang;
using java.io;

namespace java.util
{
	/**
	 * Emulation class of the Random class
	 */
	public class RandomJava : ObjectJava, Serializable
	{
		private System.Random random;
		
		/**
		 * Constructor
		 */
		public RandomJava(long seed)
		{
            // Only the low 32 bits of the seed are kept, so seeds that differ only above bit 31
            // give the same sequence.
            random = new System.Random((int) seed);
		}
		
		/**
		 * Constructor
		 */
		public RandomJava()
		{
			random = new System.Random();
		}
		
	    public virtual int next(int bits)
		{
            // The mask keeps the low bits; for example bits = 4 gives (1 << 4) - 1 = 15, a range
            // of 0 to 15.
            return (int) (random.Next() & ((1L << bits) - 1));
		}


	    public virtual double nextDouble()
		{
            return random.NextDouble();
		}

	    public virtual int nextInt(int bound)
		{
            // The upper bound is exclusive; a bound below zero throws ArgumentOutOfRangeException.
            return random.Next(0, bound);
		}

	    public virtual int nextInt()
		{
            return random.Next();
		}

	    public virtual bool nextBoolean()
		{
            return random.Next() % 2 == 0;
		}

	    public virtual void nextBytes(byte[] bytes)
		{
            random.NextBytes(bytes);
		}

	    public virtual float nextFloat()
		{
            return (float) nextDouble();
		}

	    public virtual long nextLong()
		{
            // The high half comes from Next(), which is never negative, so bit 63 is always 0 and
            // the result is never negative.
            return ((long) random.Next() << 32) | (uint) random.Next();
		}

	    public virtual void setSeed(long seed)
		{
			random = new System.Random((int) seed);
		}
	}
}
