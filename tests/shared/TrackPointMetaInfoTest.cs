using NUnit.Framework;
using shared.valderen.track;

namespace tests.sharedlib
{
	/// <summary>
	/// A meta info field with ';', newline or backslash survives encodeString and decodeString.
	/// </summary>
	public class TrackPointMetaInfoTest
	{
		[Test]
		public void escapeAtTheEndIsDecodedOnce()
		{
			Assert.AreEqual("a\nb;", TrackPointMetaInfo.decodeString(TrackPointMetaInfo.encodeString("a\nb;")));
		}

		[Test]
		public void backslashBeforeNOrXSurvives()
		{
			Assert.AreEqual("C:\\new\\x.txt", TrackPointMetaInfo.decodeString(TrackPointMetaInfo.encodeString("C:\\new\\x.txt")));
		}
	}
}
