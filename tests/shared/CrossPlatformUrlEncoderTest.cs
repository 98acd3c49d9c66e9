using NUnit.Framework;
using shared.valderen.util;

namespace tests.sharedlib
{
	/// <summary>
	/// Text percent-encoded for a URL parameter (UrlParameterDto).
	/// </summary>
	public class CrossPlatformUrlEncoderTest
	{
		[Test]
		public void spaceIsEncoded()
		{
			Assert.AreEqual("Max%20Muster-1_a.b*%26", CrossPlatformUrlEncoder.encode("Max Muster-1_a.b*&"));
		}
	}
}
