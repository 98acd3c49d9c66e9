/*
 * Three tests of map clustering. ClusterStrategyGreedy is started with a distance, then given POIs
 * one at a time, and getAllClusteredPois returns what the map would show. Two close POIs of
 * different categories merge into a single cluster whose category is 0, a lone peak stays one
 * shown item, and a plain map object counts itself as its single child.
 */
using NUnit.Framework;
using shared.valderen.location;
using shared.valderen.mapobject;
using shared.valderen.mapobject.importer;
using shared.valderen.util;
using valderen.mapobject;
using valderen.mapobject.clustering;

namespace tests.sharedlib
{
	/// <summary>
	/// The POIs shown on the map, clustered as PoiProvider does it: POIs of any category may
	/// share a cluster.
	/// </summary>
	public class PoiClusteringTest
	{
		[Test]
		public void clusterOfTwoCategoriesHasNoSingleCategory()
		{
			ClusterStrategyGreedy clusterer = new ClusterStrategyGreedy();
			clusterer.startClusteringWith(0.01);
			// The two POIs are only 0.0001 degrees apart in both latitude and longitude, close
			// enough to land in one cluster.
			clusterer.addPoiWithClusterCheck(new Poi("Treffpunkt", 4, new Coordinate(47.3477, 11.0765, 900)), false);
			clusterer.addPoiWithClusterCheck(new Poi("Abzweig", 5, new Coordinate(47.3478, 11.0766, 900)), false);
			VectorNS<Poi> shown = clusterer.getAllClusteredPois();
			Assert.AreEqual(1, shown.size());
			Assert.AreEqual(MapObject.MetaType.POICLUSTER, shown.elementAt(0).getType());
			// The cluster holds categories 4 and 5, and it reports 0 rather than either one of
			// them.
			Assert.AreEqual(0, shown.elementAt(0).getCategory());
		}

		[Test]
		public void peakKeptSeparateIsShown()
		{
			ClusterStrategyGreedy clusterer = new ClusterStrategyGreedy();
			clusterer.startClusteringWith(0.01);
			int peak = OsmCategories.getInstance().NATURAL_PEAK.getCategory();
			clusterer.addPoiWithClusterCheck(new Poi("Hohe Munde", peak, new Coordinate(47.3477, 11.0765, 2662)), false);
			Assert.AreEqual(1, clusterer.getAllClusteredPois().size());
		}

		[Test]
		public void mapObjectCountsItselfAsItsOneChild()
		{
			MapObject poi = new MapObject(java.util.UUID.randomUUID(), null, null, MapObject.MetaType.POI, 4, "Treffpunkt");
			// Even with no children, the count is 1.
			Assert.AreEqual(1, poi.getOverallChildCount());
		}
	}
}
