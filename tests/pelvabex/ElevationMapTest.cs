using System.Runtime.Serialization;
using NUnit.Framework;
using pelvabex.map;

namespace tests.pelvabex
{
	/// <summary>
	/// Height samples of a height-map tile: big-endian signed 16-bit values (heights below sea
	/// level are negative).
	/// </summary>
	public class ElevationMapTest
	{
		[Test]
		public void samplesDecodeAsSigned16BitHeights()
		{
			// Built without the constructor, which needs an opened height map; getAltValue reads mBuf only.
			ElevationMap em = (ElevationMap)FormatterServices.GetUninitializedObject(typeof(ElevationMap));
			em.mBuf = new byte[] { 0xFF, 0xF6, 0x01, 0x2C };
			Assert.That(em.getAltValue(0, 0, 256), Is.EqualTo(-10));
			Assert.That(em.getAltValue(1, 0, 256), Is.EqualTo(300));
		}
	}
}
