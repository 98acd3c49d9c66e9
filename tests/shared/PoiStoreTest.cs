/*
 * Tests of waypoint storage in SQLite files through SqlMapObjectStore, and of two POI sources
 * built on it. Each test writes to its own temporary database file, which is created in SetUp and
 * deleted in TearDown. The tests cover a round trip through the file, search by name and by
 * distance, clustering of peaks, and two scheme updates from version 1 that fail and must leave
 * the old points in place. The last two tests check when PoiStorageNet needs the network and what
 * the legacy importer does with older files.
 */
using System.IO;
using j2me;
using NUnit.Framework;
using pelvabex.poi;
using shared.valderen.location;
using shared.valderen.mapobject;
using shared.valderen.mapobject.importer;
using shared.valderen.mapobject.store;
using shared.valderen.mapobject.store.mapper;
using shared.valderen.sql;
using shared.valderen.util;
using shared.valderen.web.dto;
using valderen.sql;

namespace tests.sharedlib
{
	/// <summary>
	/// Waypoints kept in a POI database (SQLite) through SqlMapObjectStore, as the POI storages
	/// keep them, and read back from the file by a new store.
	/// </summary>
	public class PoiStoreTest
	{
		private string mFile;

		[SetUp]
		public void setUp()
		{
			// A unique name per test, so a file left behind by another test is never reopened.
			mFile = Path.Combine(Path.GetTempPath(), "pois-" + System.Guid.NewGuid().ToString("N") + ".db");
		}

		[TearDown]
		public void tearDown()
		{
			File.Delete(mFile);
		}

		[Test]
		public void poiWithPropertiesStoredFoundByNameAndReadBackFromTheFile()
		{
			SqlMapObjectStore store = new SqlMapObjectStore(Database.openOrCreate(mFile, true));
			// Saving is done with clustering off; the peak test runs clustering explicitly through
			// performClustering.
			store.setClusteringEnabled(false);
			Poi summit = new Poi("Gipfelkreuz Hohe Munde", 7, new Coordinate(47.3477, 11.0765, 2662));
			summit.getProperties().put("note", "Steig über den Ostgrat");
			store.saveOrUpdateMapObject(summit);
			store.saveOrUpdateMapObject(new Poi("Parkplatz", 3, new Coordinate(47.33, 11.08, 900)));
			// The first store is closed so that the new store reads what reached the file, not
			// state held in memory.
			store.close();

			SqlMapObjectStore reopened = new SqlMapObjectStore(Database.openOrCreate(mFile, false));
			Poi back = (Poi)reopened.getMapObject(summit.getUuid());
			Assert.IsNotNull(back);
			Assert.AreEqual("Gipfelkreuz Hohe Munde", back.getName());
			Assert.AreEqual(7, back.getCategory());
			Coordinate c = back.getPosition().getCoordinate();
			// A small tolerance allows for coordinates that do not come back bit for bit.
			Assert.AreEqual(47.3477, c.getLatitude(), 1e-5);
			Assert.AreEqual(11.0765, c.getLongitude(), 1e-5);
			Assert.AreEqual("Steig über den Ostgrat", back.getProperties().getString("note"));

			// The lowercase pattern "hohe" finds "Gipfelkreuz Hohe Munde" from the middle of its
			// name, and it does not find "Parkplatz".
			VectorNS<MapObject> found = reopened.getMapObjects(reopened.createSearchPattern("hohe"), new Coordinate(47.3, 11.0, 0), 10);
			Assert.AreEqual(1, found.size());
			Assert.AreEqual(summit.getUuid(), found.elementAt(0).getUuid());
			reopened.close();
		}

		[Test]
		public void poiFoundByNameKeepsItsTopClusterLevel()
		{
			SqlMapObjectStore store = new SqlMapObjectStore(Database.openOrCreate(mFile, true));
			store.setClusteringEnabled(false);
			Poi summit = new Poi("Gipfelkreuz Hohe Munde", 7, new Coordinate(47.3477, 11.0765, 2662));
			store.saveOrUpdateMapObject(summit);
			int top = ClusterAddressCalculator.getMaxClusterLevel();
			VectorNS<MapObject> found = store.getMapObjects("hohe", new Coordinate(47.3, 11.0, 0), 0);
			Assert.AreEqual(1, found.size());
			// A search by name must return the same index at the top cluster level as the saved
			// POI has.
			Assert.AreEqual(summit.getClusterIndexForLevel(top), found.elementAt(0).getClusterIndexForLevel(top));
			store.close();
		}

		[Test]
		public void searchListsTheNearerOfTwoEqualPoisFirst()
		{
			SqlMapObjectStore store = new SqlMapObjectStore(Database.openOrCreate(mFile, true));
			store.setClusteringEnabled(false);
			// Both POIs have the same name and category. The far one, saved first, is 0.9 degrees
			// of latitude from the search point (47.3) and the near one 0.01, so near coming first
			// shows the order is by distance, not by insertion.
			Poi far = new Poi("Kapelle", 7, new Coordinate(48.2, 11.0, 600));
			Poi near = new Poi("Kapelle", 7, new Coordinate(47.31, 11.0, 600));
			store.saveOrUpdateMapObject(far);
			store.saveOrUpdateMapObject(near);
			VectorNS<MapObject> found = store.getMapObjects("kapelle", new Coordinate(47.3, 11.0, 0), 0);
			Assert.AreEqual(2, found.size());
			Assert.AreEqual(near.getUuid(), found.elementAt(0).getUuid());
			store.close();
		}

		[Test]
		public void peakWithoutAltitudeStaysVisibleAfterClustering()
		{
			SqlMapObjectStore store = new SqlMapObjectStore(Database.openOrCreate(mFile, true));
			store.setClusteringEnabled(false);
			int peak = OsmCategories.getInstance().NATURAL_PEAK.getCategory();
			store.saveOrUpdateMapObject(new Poi("Hohe Munde", peak, new Coordinate(47.3477, 11.0765, 2662)));
			// The second peak has altitude 0, and clustering must not drop it.
			store.saveOrUpdateMapObject(new Poi("Rauher Kopf", peak, new Coordinate(47.5, 11.5, 0)));
			store.performClustering();
			VectorNS<MapObject> shown = store.getMapObjects(1, new BoundingBox(new Coordinate(47.4, 11.3, 0), 1.0), false);
			Assert.AreEqual(2, shown.size());
			store.close();
		}

		[Test]
		public void schemeUpdateFailingPartwayIsReportedAndKeepsTheOldPoints()
		{
			Database db = Database.openOrCreate(mFile, true);
			// Builds a version-1 database by hand: a meta table that says version 1, a tPointIndex
			// table taken from the V1 mapper's column lists, and one point.
			db.executeSql("CREATE TABLE tDbSchemeMetaInfo (DbSchemeVersion REAL)");
			db.executeSql("INSERT INTO tDbSchemeMetaInfo VALUES (1)");
			db.executeSql(SqlHelper.createTableStatement("tPointIndex", MapObjectSqlDatabaseMapperV1.DbScheme.tPointIndex.columnNames, MapObjectSqlDatabaseMapperV1.DbScheme.tPointIndex.columnTypes, false));
			db.executeSql("INSERT INTO tPointIndex (ID, Latitude, Longitude, Type, Category, Name) VALUES ('" + java.util.UUID.randomUUID() + "', 47.3477, 11.0765, 1, 7, 'Hohe Munde')");
			SqlMapObjectStore store = new SqlMapObjectStore(db);
			// FailingFilter throws IOException for any object it is given, and updateScheme must
			// pass that exception on to the caller.
			Assert.Throws<IOException>(() => store.updateScheme(new FailingFilter()));
			// The V1 mapper can still read the single point, so the failed update left the old
			// table in place.
			Assert.AreEqual(1, new MapObjectSqlDatabaseMapperV1(db).getAllMapObjects(null).size());
			store.close();
		}

		[Test]
		public void schemeUpdateThatCannotReadTheOldPointsKeepsThem()
		{
			Database db = Database.openOrCreate(mFile, true);
			db.executeSql("CREATE TABLE tDbSchemeMetaInfo (DbSchemeVersion REAL)");
			db.executeSql("INSERT INTO tDbSchemeMetaInfo VALUES (1)");
			// This tPointIndex has no Type, Category or Name columns, so the old points cannot be
			// read; the update must fail and keep the row.
			db.executeSql("CREATE TABLE tPointIndex (ID TEXT, Latitude REAL, Longitude REAL)");
			db.executeSql("INSERT INTO tPointIndex VALUES ('" + java.util.UUID.randomUUID() + "', 47.3477, 11.0765)");
			SqlMapObjectStore store = new SqlMapObjectStore(db);
			Assert.That(() => store.updateScheme(null), Throws.Exception);
			// Plain SQL is used here because the V1 mapper cannot read this reduced table.
			IResultSet rows = db.executeQuery("SELECT ID FROM tPointIndex");
			Assert.IsTrue(rows.moveNext(), "the old point is still there");
			rows.close();
			store.close();
		}

		private class FailingFilter : IMapObjectProcessor
		{
			public MapObject processMapObject(MapObject mapObject)
			{
				throw new IOException("disk full");
			}
		}

		[Test]
		public void onlineStorageNeedsTheNetworkOnlyWithoutACachedResult()
		{
			PoiStorageNet online = new PoiStorageNet();
			BoundingBox box = new BoundingBox(new Coordinate(47.3, 11.0, 0), 0.1);
			VectorNS<java.lang.Integer> categories = new VectorNS<java.lang.Integer>();
			categories.addElement(new java.lang.Integer(7));
			Assert.IsTrue(online.willRequireNetAccess(box, categories, 1));
			// Fills the cache fields as a previous search for the same box, categories and first
			// argument would. An empty result still counts as cached.
			online.mLastPoiSearchDto = new PoiSearchDto(1, box, categories);
			online.mLastPois = new VectorNS<PoiDto>();
			Assert.IsFalse(online.willRequireNetAccess(box, categories, 1));
		}

		[Test]
		public void legacyPoiFilesStayUnimportedWhenALaterFileFails()
		{
			// The application context is set up first, because getRoot depends on it.
			J2meApplicationContext.init();
			string dir = Path.Combine(J2meApplicationContext.getRoot(), "pois");
			Directory.CreateDirectory(dir);
			try
			{
				// a.trk is empty and b.trk holds only a section header; b.trk is the later file
				// whose import is expected to fail.
				File.WriteAllText(Path.Combine(dir, "a.trk"), "");
				File.WriteAllText(Path.Combine(dir, "b.trk"), "[Track]\n");
				LegacyPoiImporter.requestImportOldPoisInternal();
				// An earlier file must not be removed when a later one fails, so it is still there
				// to import next time.
				Assert.IsTrue(File.Exists(Path.Combine(dir, "a.trk")), "a.trk is still to be imported");
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}
	}
}
