using NUnit.Framework;
using shared.valderen.track;

namespace tests.sharedlib
{
	/// <summary>
	/// A meta info field with ';' and newline survives encodeString and decodeString.
	/// </summary>
	public class TrackPointMetaInfoTest
	{
		[Test]
		public void escapeAtTheEndIsDecodedOnce()
		{
			Assert.AreEqual("a\nb;", TrackPointMetaInfo.decodeString(TrackPointMetaInfo.encodeString("a\nb;")));
		}
	}
}
