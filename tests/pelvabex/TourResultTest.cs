using System.Text;
using NUnit.Framework;
using pelvabex.track.tour;
using pelvabex.track.tour.provider;

namespace tests.pelvabex
{
	/// <summary>
	/// The tour list a tour search gets back: XmlTourResultParser makes a TrackItem of each
	/// track_item with a url, and the item reads its facts from the tour's link name.
	/// </summary>
	public class TourResultTest
	{
		[Test]
		public void tourListGivesItemsWithTheFactsOfTheirNames()
		{
			object owner = new object();
			string xml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<track_list properties_mf_version=\"7\">\n"
				+ " <track_item name=\"tours/Hohe+bWarte_3_2_5_850_12000_300_471530112233.pk\" url=\"?from=Beliebte%20Touren&amp;p=37\"/>\n"
				+ " <track_item name=\"ohne Adresse\"/>\n"
				+ " <track_item url=\"x\" name=\"M+ahlweg_1_1_1_10_800_20_-330510181305\"/>\n"
				+ "</track_list>\n";
			XmlTourResultParser parser = new XmlTourResultParser(owner).parse(new java.io.ByteArrayInputStream(Encoding.UTF8.GetBytes(xml)));

			Assert.AreEqual(7, parser.mResultListPropertiesMfVersion);
			Assert.AreEqual(2, parser.getTrackItems().size());
			TrackItem alm = parser.getTrackItems().elementAt(0);
			Assert.AreSame(owner, alm.mOwner);
			Assert.AreEqual("?from=Beliebte%20Touren&p=37", alm.mFromUrl);
			Assert.AreEqual("Hohe+bWarte_3_2_5_850_12000_300_471530112233", alm.mId);
			Assert.AreEqual("Hohe Warte", alm.mName);
			Assert.AreEqual(4, alm.mType, "type 3 is the third bit");
			Assert.AreEqual(2, alm.mDifficulty);
			Assert.AreEqual(5, alm.mExperience);
			Assert.AreEqual(850, alm.mAlt);
			Assert.AreEqual(12000, alm.mLength);
			Assert.AreEqual(300, alm.mDuration);
			Assert.AreEqual(47 + 15 / 60.0 + 30 / 3600.0, alm.mLocation.getLatitude(), 1e-5);
			Assert.AreEqual(11 + 22 / 60.0 + 33 / 3600.0, alm.mLocation.getLongitude(), 1e-5);

			// A name without a dot is the id as a whole; a south latitude keeps its sign.
			TrackItem weg = parser.getTrackItems().elementAt(1);
			Assert.AreEqual("Mählweg", weg.mName);
			Assert.AreEqual(1, weg.mType);
			Assert.AreEqual(-(33 + 5 / 60.0 + 10 / 3600.0), weg.mLocation.getLatitude(), 1e-5);
			Assert.AreEqual(18 + 13 / 60.0 + 5 / 3600.0, weg.mLocation.getLongitude(), 1e-5);
		}

		/// <summary>
		/// A link in a folder with a dot in its name and none in the tour's own name: the id is
		/// the part after the last slash.
		/// </summary>
		[Test]
		public void aDotInTheFolderIsNotTheExtension()
		{
			TrackItem item = new TrackItem("tours.v2/Hohe+bWarte_3_2_5_850_12000_300_471530112233");
			Assert.AreEqual("Hohe+bWarte_3_2_5_850_12000_300_471530112233", item.mId);
			Assert.AreEqual("Hohe Warte", item.mName);
		}

		/// <summary>
		/// An img tag without src in a tour description passes the filter unchanged.
		/// </summary>
		[Test]
		public void anImageWithoutSourcePassesTheDescriptionFilter()
		{
			java.util.Hashtable tag = new java.util.Hashtable();
			Assert.IsTrue(new shared.valderen.tour.TourDescriptionModifierIPhone().filterStartTagBefore("img", tag, null));
			Assert.IsNull(tag.get("width"));
		}

		[Test]
		public void linkNamesKeepEveryCharacterOfATourName()
		{
			string name = "Über den Grat_2. Tag+ß";
			java.lang.StringBuffer escaped = new java.lang.StringBuffer();
			TrackItem.escapeString(escaped, name);
			StringAssert.DoesNotContain("_", escaped.ToString());
			StringAssert.DoesNotContain(".", escaped.ToString());
			StringAssert.DoesNotContain(" ", escaped.ToString());
			java.lang.StringBuffer back = new java.lang.StringBuffer();
			TrackItem.unescapeString(back, escaped.ToString());
			Assert.AreEqual(name, back.ToString());
		}
	}
}
