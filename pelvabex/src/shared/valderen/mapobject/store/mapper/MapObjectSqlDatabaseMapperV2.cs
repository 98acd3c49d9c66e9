/*
 * Stores and loads map points and point clusters in a SQL database, reached through the IDatabase
 * that the base class holds as mDatabase. Queries are built as strings from the column lists in
 * the nested DbScheme and run with executeQuery. Each result row becomes a Poi or PoiCluster in
 * addPoiObjects, which picks the full or the partial parser by how many columns the query
 * returned. Writes go through saveOrUpdatePoi, which puts only the dirty fields into ContentValues
 * and inserts or updates both the point table and the phoneme search table. A second path packs
 * points into binary blobs keyed by cluster address and category (saveDbBlobClusterCache with
 * writePoi) and unpacks them with readPoi, so those two must keep one field order.
 */
using System;
using shared.valderen.location;
using shared.valderen.sql;
using shared.valderen.util;
using ByteArrayInputStream = java.io.ByteArrayInputStream;
using ByteArrayOutputStream = java.io.ByteArrayOutputStream;
using DataInputStream = java.io.DataInputStream;
using DataOutputStream = java.io.DataOutputStream;
using File = java.io.File;
using IOException = java.io.IOException;
using Integer = java.lang.Integer;
using ObjectJava = java.lang.ObjectJava;
using StringBuilder = java.lang.StringBuilder;
using UUID = java.util.UUID;
using ContentValues = android.content.ContentValues;
using PoiCluster = valderen.mapobject.PoiCluster;

namespace shared.valderen.mapobject.store.mapper
{
	/// <summary>
	/// Extends MapObjectSqlDatabaseMapper, which supplies mDatabase and the parameterless
	/// beginTransaction and endTransaction used by rewritePoiTable.
	/// </summary>
	public class MapObjectSqlDatabaseMapperV2 : MapObjectSqlDatabaseMapper
	{
		/// <summary>
		/// Passed as the argument array to update in dropChildIds, alongside an empty where clause.
		/// </summary>
		public static string[] EmptyStringArray = new string[0];

		/// <summary>
		/// Set only by checkClusterCache and read back through hasClusterCache.
		/// </summary>
		public bool mHasClusterCache = false;

		/// <summary>
		/// clusterCount, clusterPoiCount and clusterPoiCountMax are added to by every
		/// saveDbBlobClusterCache call and are never reset in this class. They count blob rows
		/// inserted, records packed into those rows, and the largest record count in a single row.
		/// </summary>
		public int clusterCount;
		public int clusterPoiCount;
		public int clusterPoiCountMax;

		/// <summary>
		/// Used as the default search target, the zero-length name marker in writePoi and the start
		/// of most level loops.
		/// </summary>
		public const int Zero = 0;

		/// <summary>
		/// Tables and indices are created before the blob cache probe runs. initDataStructure and
		/// checkClusterCache both do nothing useful when the database is not open, and in that case
		/// mHasClusterCache stays false.
		/// </summary>
		public MapObjectSqlDatabaseMapperV2(IDatabase database) : base(database)
		{
			initDataStructure(false);
			checkClusterCache();
		}

		public override bool isDbOpen()
		{
			// Any exception from isOpen is swallowed, so a database that cannot report its state
			// counts as closed.
			var isDbOpen_Renamed = false;
			try
			{
				isDbOpen_Renamed = mDatabase != null && mDatabase.isOpen();
			}
			catch (Exception)
			{
			}

			return isDbOpen_Renamed;
		}

		public virtual void checkClusterCache()
		{
			// The flag is cleared first, so a failed probe also withdraws an earlier positive
			// result.
			mHasClusterCache = false;
			try
			{
				if (isDbOpen())
				{
					// Probes the level-0 blob table that createDbBlobTables makes. The rows are
					// not read: the flag is set only when the statement runs without throwing.
					mDatabase.executeSql("SELECT Category FROM " + DbScheme.tClusterBlobCache.tableName + "0" + " WHERE " + DbScheme.tClusterBlobCache.clusterIndexName + " = -2");
					mHasClusterCache = true;
				}
			}
			catch (Exception)
			{
			}
		}

		public virtual bool hasClusterCache()
		{
			return mHasClusterCache;
		}

		/// <summary>
		/// Reads the ChildIds blob of one point row and turns it into a set of UUIDs. The result of
		/// moveNext is not checked, so a missing row is handled by whatever getBytes and
		/// bytesToUuidHashset do. Any exception yields an empty set rather than null.
		/// </summary>
		public virtual java.util.HashSet<UUID> getDirectChildIds(UUID uuid)
		{
			java.util.HashSet<UUID> ids = null;
			var sqlStmt = "SELECT " + DbScheme.tPointIndex.childIdsName + " FROM " + DbScheme.tPointIndex.tableName + " WHERE " + DbScheme.tPointIndex.idName + "='" + uuid + "'";
			IResultSet resultSet = null;
			try
			{
				resultSet = mDatabase.executeQuery(sqlStmt);
				resultSet.moveNext();
				// Only one column is selected, so it sits at position 1 plus the database's column
				// offset.
				ids = SqlHelper.bytesToUuidHashset(resultSet.getBytes(mDatabase.getTableIndexOffset() + 1));
			}
			catch (Exception)
			{
				ids = new java.util.HashSet<UUID>();
			}
			finally
			{
				if (resultSet != null)
				{
					try
					{
						resultSet.close();
					}
					catch (Exception)
					{
					}
				}
			}

			return ids;
		}

		/// <summary>
		/// Loads one point by ID with the columnNamesQuery list, which has 23 columns, so
		/// addPoiObjects sees at least 20 and uses the full parser. Returns null when the id is
		/// null, the database is closed or the load fails.
		/// </summary>
		public virtual MapObject getMapObject(UUID uuid, IMapObjectStore mapObjectStore)
		{
			Poi mapObject = null;
			if (uuid != null && isDbOpen())
			{
				var sqlStatement = new StringBuilder();
				addSelectColumnNamesWithoutChildBlob(sqlStatement);
				sqlStatement.append(" WHERE ");
				// The UUID is written into the SQL text in single quotes rather than bound as a
				// parameter.
				sqlStatement.append(DbScheme.tPointIndex.idName + " = '" + uuid + "';");

				IResultSet resultSet = null;
				try
				{
					resultSet = mDatabase.executeQuery(sqlStatement.ToString());
					// When no row matches, the vector is empty, and the result depends on
					// elementAt(0). Any exception is logged and null is returned.
					mapObject = getPoiObjects(resultSet, mapObjectStore).elementAt(0);
				}
				catch (Exception e)
				{
					ExceptionEx.printStackTrace(e);
				}
				finally
				{
					if (resultSet != null)
					{
						try
						{
							resultSet.close();
						}
						catch (Exception)
						{
						}
					}
				}
			}
			return mapObject;
		}

		/// <summary>
		/// Despite its name, this selects DbScheme.tPointIndex.columnNamesQuery, which ends with
		/// ChildIds.
		/// </summary>
		public virtual void addSelectColumnNamesWithoutChildBlob(StringBuilder sb)
		{
			addSelectColumnNamesWithoutChildBlob(sb, DbScheme.tPointIndex.tableName);
		}

		public virtual void addSelectColumnNamesWithoutChildBlob(StringBuilder sb, string tableName)
		{
			// Produces "SELECT <columns> FROM <tableName>". Callers append their own WHERE clause
			// directly after it.
			addSelectColumnNames(sb, tableName, DbScheme.tPointIndex.columnNamesQuery);
		}

		public virtual void addSelectColumnNamesPartial(StringBuilder sb)
		{
			// Selects the eight Partial columns, so rows read with it go through
			// parsePartialPoiObject.
			addSelectColumnNames(sb, DbScheme.tPointIndex.tableName, DbScheme.tPointIndex.Partial.columnNamesPartial);
		}

		/// <summary>
		/// tableName is pasted in as written, so a join expression works too, as the phoneme search
		/// in getMapObjects does.
		/// </summary>
		public virtual void addSelectColumnNames(StringBuilder sb, string tableName, string[] columns)
		{
			sb.append("SELECT ");
			SqlHelper.addCommaSeperatedStrings(sb, columns);
			sb.append(" FROM ");
			sb.append(tableName);
		}

		/// <summary>
		/// With target Zero, getMapObjects drops the search centre and adds no LIMIT, so only the
		/// phoneme match filters the rows.
		/// </summary>
		public virtual VectorNS<MapObject> getMapObjects(string searchPattern, Coordinate searchCenter, IMapObjectStore mapObjectStore)
		{
			return getMapObjects(searchPattern, Zero, searchCenter, mapObjectStore);
		}

		/// <summary>
		/// Searches the phoneme table joined with the point table, narrowing the area around
		/// searchCenter while each pass still fills target. The box size starts at 360, which adds
		/// no box, and is divided by 8 after every pass. The sizes run 360, 45, 5.625, 0.703125,
		/// 0.0879 and 0.011, and the loop stops once the next size would fall to 0.0014, so at most
		/// six queries run. Results of the last pass that fills target are kept to top up a final
		/// pass that falls short.
		/// </summary>
		public virtual VectorNS<MapObject> getMapObjects(string searchPattern, int target, Coordinate searchCenter, IMapObjectStore mapObjectStore)
		{
			var mapObjects = new VectorNS<MapObject>();

			// Without a positive target the loop condition is met only by a null centre, so a
			// single unlimited, unboxed query runs.
			if (target <= Zero)
			{
				searchCenter = null;
			}

			if (isDbOpen())
			{
				try
				{
					var preliminaryFoundMapObjects = new VectorNS<MapObject>();

					BoundingBox searchBoundingBox = null;
					var searchBoundingBoxOrig = 360.0;
					do
					{
						var sqlStatement = new StringBuilder();
						// Uses the eight Partial columns, so every hit comes back partially
						// loaded.
						addSelectColumnNames(sqlStatement, DbScheme.tPointIndexPhonemes.tableName + " JOIN " + DbScheme.tPointIndex.tableName + " USING(" + DbScheme.tPointIndex.idName + ")", DbScheme.tPointIndex.Partial.columnNamesPartial);
						sqlStatement.append(" WHERE ");

						var phonemes = Phonemes.fromString(searchPattern);
						sqlStatement.append(SqlHelper.matchFragment(DbScheme.tPointIndexPhonemes.tableName, phonemes));
						// The first pass always skips the box because the size is still exactly
						// 360.0.
						if (searchCenter != null && searchBoundingBoxOrig < 360.0)
						{
							searchBoundingBox = new BoundingBox(searchCenter, searchBoundingBoxOrig);
							sqlStatement.append(" AND ");
							sqlStatement.append(SqlHelper.inBoundingBoxFragment(DbScheme.tPointIndex.latitudeName, DbScheme.tPointIndex.longitudeName, searchBoundingBox));
						}
						if (target > Zero)
						{
							// The LIMIT means each pass returns at most target rows, so "size >=
							// target" below means the pass was full.
							sqlStatement.append(" LIMIT " + target);
						}

						sqlStatement.append(";");

						SystemJava.out2.println("Search query: " + sqlStatement.ToString());

						// Clones the previous pass before clearing, so the wider-area hits survive
						// a narrower pass that returns too few.
						preliminaryFoundMapObjects = (VectorNS<MapObject>)mapObjects.clone();
						mapObjects.clear();
						var resultSet = mDatabase.executeQuery(sqlStatement.ToString());
						addPoiObjects(resultSet, mapObjects.toType<Poi>(), mapObjectStore);
						resultSet.close();

						// Example: a pass with a box of 45 leaves 5.625 for the next one.
						searchBoundingBoxOrig = searchBoundingBoxOrig / 8d;
					} while (mapObjects.size() >= target && searchCenter != null && searchBoundingBoxOrig > 0.01);

					// Tops up from the previous, wider pass in its order, skipping objects already
					// present, until target is reached.
					if (mapObjects.size() < target)
					{
						foreach (MapObject mapObject in preliminaryFoundMapObjects)
						{
							if (!mapObjects.contains(mapObject))
							{
								mapObjects.addElement(mapObject);

								if (mapObjects.size() >= target)
								{
									break;
								}
							}
						}
					}
				}
				catch (Exception e)
				{
					ExceptionEx.printStackTrace(e);
				}
			}

			return mapObjects;
		}

		/// <summary>
		/// Loads every row of the point table with the full column list and no filter, all into
		/// memory at once. On failure the points parsed so far are returned.
		/// </summary>
		public override VectorNS<Poi> getAllMapObjects(IMapObjectStore mapObjectStore)
		{
			var mapObjects = new VectorNS<Poi>();
			var sqlStatement = new StringBuilder();
			addSelectColumnNames(sqlStatement, DbScheme.tPointIndex.tableName, DbScheme.tPointIndex.columnNamesQuery);
			IResultSet resultSet = null;
			try
			{
				resultSet = mDatabase.executeQuery(sqlStatement.ToString());
				addPoiObjects(resultSet, mapObjects, mapObjectStore);
			}
			catch (Exception e)
			{
				ExceptionEx.printStackTrace(e);
			}
			finally
			{
				if (resultSet != null)
				{
					try
					{
						resultSet.close();
					}
					catch (Exception)
					{
					}
				}
			}

			return mapObjects;
		}

		/// <summary>
		/// Thin wrapper that collects one cluster's members into a fresh vector.
		/// </summary>
		public virtual VectorNS<Poi> getMapObjects(int clusterLevel, long clusterId, IMapObjectStore mapObjectStore)
		{
			var mapObjects = new VectorNS<Poi>();
			addMapObjects(mapObjects, clusterLevel, clusterId, mapObjectStore);
			return mapObjects;
		}

		/// <summary>
		/// Appends the partially loaded points whose ClusterIndex&lt;clusterLevel&gt; equals
		/// clusterId. For example, level 3 queries "ClusterIndex3 = ?" filled with clusterId by
		/// whereFragment. An id equal to InvalidClusterAddress returns without querying.
		/// </summary>
		public virtual void addMapObjects(VectorNS<Poi> mapObjects, int clusterLevel, long clusterId, IMapObjectStore mapObjectStore)
		{
			if (clusterId != MapConstantsInterface.InvalidClusterAddress)
			{
				var sqlStatement = new StringBuilder();
				addSelectColumnNamesPartial(sqlStatement);
				sqlStatement.append(" WHERE ");
				sqlStatement.append(SqlHelper.whereFragment(DbScheme.tPointIndex.clusterIndexBaseName + clusterLevel + " = ?", clusterId));

				IResultSet resultSet = null;
				try
				{
					resultSet = mDatabase.executeQuery(sqlStatement.ToString());
					addPoiObjects(resultSet, mapObjects, mapObjectStore);
				}
				catch (Exception e)
				{
					ExceptionEx.printStackTrace(e);
				}
				finally
				{
					if (resultSet != null)
					{
						try
						{
							resultSet.close();
						}
						catch (Exception)
						{
						}
					}
				}
			}
		}

		/// <summary>
		/// Appends fully loaded points whose address at clusterLevel lies in the inclusive range
		/// from clusterAddressStart to clusterAddressStart + range. For example, a start of 100 and
		/// a range of 5 covers 100 to 105. Rows come ordered by address, then category, which is
		/// the grouping that saveDbBlobClusterCache expects.
		/// </summary>
		public virtual void addMapObjects(VectorNS<Poi> mapObjects, int clusterLevel, long clusterAddressStart, long range, IMapObjectStore mapObjectStore)
		{
			var sqlStatement = new StringBuilder();
			addSelectColumnNamesWithoutChildBlob(sqlStatement);
			sqlStatement.append(" WHERE ");
			sqlStatement.append(SqlHelper.whereFragment(DbScheme.tPointIndex.clusterIndexBaseName + clusterLevel + " >= ?", clusterAddressStart));
			sqlStatement.append(" AND ");
			sqlStatement.append(SqlHelper.whereFragment(DbScheme.tPointIndex.clusterIndexBaseName + clusterLevel + " <= ?", clusterAddressStart + range));
			sqlStatement.append(" ORDER BY " + DbScheme.tPointIndex.clusterIndexBaseName + clusterLevel + " ASC, " + DbScheme.tPointIndex.categoryName + " ASC");


			IResultSet resultSet = null;
			try
			{
				resultSet = mDatabase.executeQuery(sqlStatement.ToString());
				addPoiObjects(resultSet, mapObjects, mapObjectStore);
			}
			catch (Exception e)
			{
				ExceptionEx.printStackTrace(e);
			}
			finally
			{
				if (resultSet != null)
				{
					try
					{
						resultSet.close();
					}
					catch (Exception)
					{
					}
				}
			}
		}

		/// <summary>
		/// Appends one fixed-order binary record: two longs for the UUID, latitude, longitude and
		/// altitude as floats, one type byte, the category int, a child count int for clusters
		/// only, then the name. A POI named "Cafe" takes 33 + 2 + 4 = 39 bytes. readPoi must read
		/// the same fields in the same order.
		/// </summary>
		public virtual void writePoi(Poi poi, DataOutputStream @out)
		{
			try
			{
				@out.writeLong(poi.getUuid().getMostSignificantBits());
				@out.writeLong(poi.getUuid().getLeastSignificantBits());
				// Coordinates are narrowed from double to float, so blob-cached positions carry
				// less precision than the table columns.
				@out.writeFloat((float) poi.getPosition().getCoordinate().getLatitude());
				@out.writeFloat((float) poi.getPosition().getCoordinate().getLongitude());
				@out.writeFloat((float) poi.getPosition().getCoordinate().getAltitude());
				@out.writeByte(poi.getType().value);
				@out.writeInt(poi.getCategory());
				if (poi.getType() == MapObject.MetaType.POICLUSTER)
				{
					@out.writeInt(poi.getOverallChildCount());
				}

				var name = poi.getName();

				if (name != null)
				{
					// writeUTF writes a 2-byte length and then modified UTF-8, so the name is
					// limited to 65535 encoded bytes.
					@out.writeUTF(name);
				}
				else
				{
					// A null name is stored as a zero length, which readUTF reads back as an empty
					// string rather than null.
					@out.writeShort(Zero);
				}
			}
			catch (IOException e)
			{
				// Only IOException is caught here; other exceptions reach the caller.
				ExceptionEx.printStackTrace(e);
			}
		}

		/// <summary>
		/// Reads one record in writePoi's order and builds a Poi or PoiCluster without parent,
		/// cluster indices or properties. It is marked clean, already stored and not completely
		/// loaded. An IOException is logged and null is returned.
		/// </summary>
		public virtual Poi readPoi(DataInputStream @in, IMapObjectStore mapObjectStore)
		{
			Poi poi = null;

			try
			{
				var readTimeStart = SystemJava.currentTimeMillis();

				long uuidMSB = @in.readLong();
				long uuidLSB = @in.readLong();
				float latitude = @in.readFloat();
				float longitude = @in.readFloat();
				float altitude = @in.readFloat();
				MapObject.MetaType type = MapObject.MetaType.fromInt(@in.readByte());
				int category = @in.readInt();
				int childCount = Zero;
				// The child count is present only for cluster records, matching the conditional
				// write in writePoi.
				if (type == MapObject.MetaType.POICLUSTER)
				{
					childCount = @in.readInt();
				}

				string name = @in.readUTF();
				long readTimeStop = SystemJava.currentTimeMillis();

				var pos = new GeoPoint(new Coordinate(latitude, longitude, altitude));
				var uuid = new UUID(uuidMSB, uuidLSB);
				if (type == MapObject.MetaType.POI)
				{
					poi = new Poi(uuid, null, null, type, category, name, null, pos, MapObject.DataSource.UNKNOWN, null);
				}
				else if (type == MapObject.MetaType.POICLUSTER)
				{
					poi = new PoiCluster(uuid, null, null, type, category, name, null, childCount, null, pos);
				}

				poi.setIsDirty(false);
				poi.setIsAlreadyStoredInDatabase(true);
				// Records that parent, cluster indices and properties were not restored, so
				// loadCompletely can fetch them later.
				poi.setCompletelyLoaded(false);
				poi.setSourceMapObjectStore(mapObjectStore);

				var parseTimeStop = SystemJava.currentTimeMillis();
			}
			catch (IOException e)
			{
				ExceptionEx.printStackTrace(e);
			}

			return poi;
		}

		/// <summary>
		/// Same query with no category filter.
		/// </summary>
		public virtual void addMapObjectsFromPointIndex(VectorNS<Poi> mapObjects, int clusterLevel, VectorNS<ClusterAddressSet> clusterAddresses, bool loadPartially, IMapObjectStore mapObjectStore)
		{
			addMapObjectsFromPointIndex(mapObjects, clusterLevel, clusterAddresses, null, loadPartially, mapObjectStore);
		}

		/// <summary>
		/// Appends the points whose ClusterIndex&lt;clusterLevel&gt; falls in any of the given
		/// address sets, optionally limited to the listed categories. Nothing here catches
		/// exceptions, so query and parse failures reach the caller.
		/// </summary>
		public virtual void addMapObjectsFromPointIndex(VectorNS<Poi> mapObjects, int clusterLevel, VectorNS<ClusterAddressSet> clusterAddresses, VectorNS<Integer> categories, bool loadPartially, IMapObjectStore mapObjectStore)
		{
			var sqlStatement = new StringBuilder();

			loadPartially = false;

			if (loadPartially)
			{
				addSelectColumnNamesPartial(sqlStatement);
			}
			else
			{
				addSelectColumnNamesWithoutChildBlob(sqlStatement);
			}

			sqlStatement.append(" WHERE ");
			// betweenClusterAddressFragment turns the address sets into a condition on this
			// level's column.
			sqlStatement.append(SqlHelper.betweenClusterAddressFragment(DbScheme.tPointIndex.clusterIndexBaseName + clusterLevel, clusterAddresses));

			// A null list means no category filter.
			if (categories != null)
			{
				sqlStatement.append(" AND ");
				sqlStatement.append(SqlHelper.inFragment(DbScheme.tPointIndex.categoryName, categories));
			}
			sqlStatement.append(";");
			var sqlQuery = sqlStatement.ToString();
			var resultSet = mDatabase.executeQuery(sqlQuery);
			addPoiObjects(resultSet, mapObjects, mapObjectStore);
			resultSet.close();
		}

		/// <summary>
		/// Appends the points inside boundingBox whose ClusterIndex&lt;clusterLevel&gt; is greater
		/// than InvalidClusterAddress, optionally filtered by category. loadPartially chooses the
		/// eight-column or the 23-column select and thereby the parser. Exceptions reach the
		/// caller.
		/// </summary>
		public virtual void addMapObjectsFromPointIndex(VectorNS<Poi> mapObjects, int clusterLevel, BoundingBox boundingBox, VectorNS<Integer> categories, bool loadPartially, IMapObjectStore mapObjectStore)
		{
			var sqlStatement = new StringBuilder();

			if (loadPartially)
			{
				addSelectColumnNamesPartial(sqlStatement);
			}
			else
			{
				addSelectColumnNamesWithoutChildBlob(sqlStatement);
			}

			sqlStatement.append(" WHERE ");

			sqlStatement.append("(" + DbScheme.tPointIndex.clusterIndexBaseName + clusterLevel + ">" + MapConstantsInterface.InvalidClusterAddress + ") AND ");

			sqlStatement.append(SqlHelper.inBoundingBoxFragment(DbScheme.tPointIndex.latitudeName, DbScheme.tPointIndex.longitudeName, boundingBox));

			if (categories != null)
			{
				sqlStatement.append(" AND ");
				sqlStatement.append(SqlHelper.inFragment(DbScheme.tPointIndex.categoryName, categories));
			}
			sqlStatement.append(";");
			var sqlQuery = sqlStatement.ToString();
			var resultSet = mDatabase.executeQuery(sqlQuery);
			addPoiObjects(resultSet, mapObjects, mapObjectStore);
			resultSet.close();
		}

		/// <summary>
		/// Same read with no category filter.
		/// </summary>
		public virtual void addMapObjectsFromDbBlobCache(VectorNS<Poi> pois, int clusterLevel, long clusterAddress, IMapObjectStore mapObjectStore)
		{
			addMapObjectsFromDbBlobCache(pois, clusterLevel, clusterAddress, null, mapObjectStore);
		}

		/// <summary>
		/// Unpacks blob-cached points for one cluster address from the table for clusterLevel, such
		/// as "tClusterBlobCache4" for level 4. Each matching row holds one or more writePoi
		/// records, and rows with several categories are appended one after another. Nothing
		/// happens when pois is null or the database is closed, and any exception is logged.
		/// </summary>
		public virtual void addMapObjectsFromDbBlobCache(VectorNS<Poi> pois, int clusterLevel, long clusterAddress, VectorNS<Integer> categories, IMapObjectStore mapObjectStore)
		{
			if (pois != null && isDbOpen())
			{
				var dbBlobTableName = DbScheme.tClusterBlobCache.tableName + clusterLevel;
				try
				{
					var sqlStatement = new StringBuilder();
					sqlStatement.append("SELECT ");
					sqlStatement.append(DbScheme.tClusterBlobCache.blobName);
					sqlStatement.append(" FROM ");
					sqlStatement.append(dbBlobTableName);
					sqlStatement.append(" WHERE ");
					sqlStatement.append(DbScheme.tClusterBlobCache.clusterIndexName + " = " + clusterAddress);
					if (categories != null)
					{
						sqlStatement.append(" AND ");
						sqlStatement.append(DbScheme.tClusterBlobCache.categoryName);
						sqlStatement.append(" IN (");
						// Builds the IN list by hand. For categories [3, 7] the text becomes "IN
						// (3,7", and the trailing comma is then removed before ")" is added.
						foreach (Integer category in categories)
						{
							int categoryVal = (int) category;
							sqlStatement.append(categoryVal + ",");
						}
						sqlStatement.deleteCharAt(sqlStatement.Length() - 1);
						sqlStatement.append(")");
					}

					long readStartTime = SystemJava.currentTimeMillis();

					var resultSet = mDatabase.executeQuery(sqlStatement.ToString());

					while (resultSet.moveNext())
					{
						var blob = resultSet.getBytes(1 + mDatabase.getTableIndexOffset());

						long readEndTime = SystemJava.currentTimeMillis();

						var @in = new DataInputStream(new ByteArrayInputStream(blob));

						// A blob holds records back to back, so reading continues until the byte
						// stream is exhausted.
						while (@in.available() > 0)
						{
							Poi poi = this.readPoi(@in, mapObjectStore);
							// Records that fail to read are skipped rather than added as null.
							if (poi != null)
							{
								pois.addElement(poi);
							}
						}
					}

					resultSet.close();

					long parseEndTime = SystemJava.currentTimeMillis();
				}
				catch (Exception e)
				{
					ExceptionEx.printStackTrace(e);
				}
			}
		}

		/// <summary>
		/// Packs points into blob rows, one per run of consecutive points that share the same level
		/// index and category, so the input should be ordered by index and then category. For
		/// example, (5,1), (5,1), (5,2), (6,2) yields three rows holding 2, 1 and 1 records. That
		/// adds 3 to clusterCount and 4 to clusterPoiCount, and raises clusterPoiCountMax to at
		/// least 2.
		/// </summary>
		public virtual void saveDbBlobClusterCache(int clusterLevel, long clusterId, VectorNS<Poi> pois)
		{
			var dbBlobTableName = DbScheme.tClusterBlobCache.tableName + clusterLevel;

			// Starts from the invalid address, so the first point with a valid index always opens
			// a new stream.
			var clusterIndex = (long) MapConstantsInterface.InvalidClusterAddress;
			var category = MapConstantsInterface.InvalidClusterAddress;

			var numPois = Zero;
			ByteArrayOutputStream bout = null;
			DataOutputStream @out = null;
			try
			{
				foreach (var poi in pois)
				{
					// Takes the first point's category up front, so the first comparison below
					// depends on the cluster index alone.
					if (category == MapConstantsInterface.InvalidClusterAddress)
					{
						category = poi.getCategory();
					}

					// A change of index or category ends the current run: its blob is inserted and
					// a fresh stream is started for the new key.
					if (poi.getClusterIndexForLevel(clusterLevel) != clusterIndex || poi.getCategory() != category)
					{
						// The first run has no earlier blob to write, so only the stream is
						// opened.
						if (numPois > Zero)
						{
							@out.flush();
							@out.close();
							bout.flush();
							bout.close();

							var cv = new ContentValues();
							cv.put(DbScheme.tClusterBlobCache.clusterIndexName, clusterIndex);
							cv.put(DbScheme.tClusterBlobCache.categoryName, category);
							// A ByteArrayOutputStream keeps its buffer after close, so toByteArray
							// still returns every record written.
							cv.put(DbScheme.tClusterBlobCache.blobName, bout.toByteArray());
							mDatabase.insert(dbBlobTableName, cv);
							clusterCount++;
							clusterPoiCount += numPois;
							clusterPoiCountMax = MathJava.max(numPois, clusterPoiCountMax);

							numPois = 0;
						}
						bout = new ByteArrayOutputStream();
						@out = new DataOutputStream(bout);

						clusterIndex = poi.getClusterIndexForLevel(clusterLevel);
						category = poi.getCategory();
					}

					writePoi(poi, @out);

					numPois++;
				}

				// The last run is never followed by a key change, so it is written here after the
				// loop.
				@out.flush();
				@out.close();
				bout.flush();
				bout.close();
				var cvFinal = new ContentValues();
				cvFinal.put(DbScheme.tClusterBlobCache.clusterIndexName, clusterIndex);
				cvFinal.put(DbScheme.tClusterBlobCache.categoryName, category);
				cvFinal.put(DbScheme.tClusterBlobCache.blobName, bout.toByteArray());
				mDatabase.insert(dbBlobTableName, cvFinal);
				clusterCount++;
				clusterPoiCount += numPois;
				clusterPoiCountMax = MathJava.max(numPois, clusterPoiCountMax);
			}
			catch (Exception e)
			{
				ExceptionEx.printStackTrace(e);
			}
		}

		/// <summary>
		/// Writes a null ChildIds value through update with an empty where clause and no arguments,
		/// leaving the other columns as they are.
		/// </summary>
		public virtual void dropChildIds()
		{
			var values = new ContentValues();
			values.put(DbScheme.tPointIndex.childIdsName, (byte[]) null);

			try
			{
				mDatabase.update(DbScheme.tPointIndex.tableName, values, "", EmptyStringArray);
			}
			catch (Exception e)
			{
				ExceptionEx.printStackTrace(e);
			}
		}

		public virtual void dropDataSourceInfo()
		{
			var values = new ContentValues();
			values.put(DbScheme.tPointIndex.dataSourceName, "");
			values.put(DbScheme.tPointIndex.dataSourceIdName, "");
			try
			{
				// The UPDATE has no WHERE clause, so DataSource and DataSourceId become NULL on
				// every point row.
				var sql = "UPDATE " + DbScheme.tPointIndex.tableName + " SET " + DbScheme.tPointIndex.dataSourceName + "=NULL" + ", " + DbScheme.tPointIndex.dataSourceIdName + "=NULL";
				mDatabase.executeSql(sql);
			}
			catch (Exception e)
			{
				ExceptionEx.printStackTrace(e);
			}
		}

		/// <summary>
		/// Fills the fields that partial loading left out: cluster indices, parent, properties,
		/// data source and child ids. It uses the 15 Completion columns for the object's ID. When
		/// no row matches, the object is left unchanged.
		/// </summary>
		public virtual void loadCompletely(MapObject mapObject)
		{
			if (mapObject != null && isDbOpen())
			{
				var sqlStatement = new StringBuilder();
				addSelectColumnNames(sqlStatement, DbScheme.tPointIndex.tableName, DbScheme.tPointIndex.Completion.columnNamesCompletion);
				sqlStatement.append(" WHERE ");
				sqlStatement.append(SqlHelper.whereFragment(DbScheme.tPointIndex.idName + " = ?", mapObject.getUuid().ToString()));

				IResultSet resultSet = null;
				try
				{
					resultSet = mDatabase.executeQuery(sqlStatement.ToString());
					if (resultSet.moveNext())
					{
						parseCompletionPoiObject(resultSet, mapObject);
					}
				}
				catch (Exception e)
				{
					ExceptionEx.printStackTrace(e);
				}
				finally
				{
					if (resultSet != null)
					{
						try
						{
							resultSet.close();
						}
						catch (Exception)
						{
						}
					}
				}
			}
		}

		/// <summary>
		/// Saves to the main point table, writing only dirty fields.
		/// </summary>
		public virtual void saveOrUpdateMapObject(MapObject mapObject)
		{
			saveOrUpdateMapObject(mapObject, null, false, false);
		}

		/// <summary>
		/// Keeps the full, not partial, mode and passes tableName and forceWrite through.
		/// </summary>
		public override void saveOrUpdateMapObject(MapObject mapObject, string tableName, bool forceWrite)
		{
			saveOrUpdateMapObject(mapObject, tableName, false, forceWrite);
		}

		/// <summary>
		/// For a cluster, the direct children are saved first, recursively through nested clusters,
		/// and then the cluster itself. Objects that are not Poi are ignored.
		/// </summary>
		public virtual void saveOrUpdateMapObject(MapObject mapObject, string tableName, bool savePartial, bool forceWrite)
		{
			if (mapObject != null)
			{
				if (mapObject.getType() == MapObject.MetaType.POICLUSTER)
				{
					var cluster = (PoiCluster) mapObject;
					if (cluster.getDirectChilds() != null)
					{
						foreach (MapObject childMapObject in cluster.getDirectChilds())
						{
							saveOrUpdateMapObject(childMapObject, tableName, savePartial, forceWrite);
						}
					}
				}
				if (mapObject is Poi)
				{
					saveOrUpdatePoi((Poi) mapObject, tableName, savePartial, forceWrite);
				}
			}
		}

		/// <summary>
		/// Drops the per-level indices named ClusterIndex0 up to the maximum level, then the
		/// latitude-longitude index and the name index. The first failure skips the rest and is
		/// swallowed, and endTransaction(true) still runs. initDataStructure and rewritePoiTable
		/// call this while holding their own transaction.
		/// </summary>
		public virtual void dropIndices()
		{
			if (mDatabase != null)
			{
				var poiindexTableName = DbScheme.tPointIndex.tableName;
				var poiindexClusterIndexIndexName = poiindexTableName + DbScheme.tPointIndex.clusterIndexBaseName + "Index";
				var poiindexLatitudeLongitudeIndexName = poiindexTableName + "LatitudeLongitudeIndex";
				var poiindexNameIndexName = poiindexTableName + DbScheme.tPointIndex.nameName + "Index";

				try
				{
					mDatabase.beginTransaction();

					// The schema only has ClusterIndex0 to ClusterIndex9, so getMaxClusterLevel
					// must not exceed 9 for these names to match columns.
					for (var i = Zero; i <= ClusterAddressCalculator.getMaxClusterLevel(); i++)
					{
						mDatabase.executeSql(SqlHelper.dropIndexStatement(DbScheme.tPointIndex.clusterIndexBaseName + i, true));
					}

					mDatabase.executeSql(SqlHelper.dropIndexStatement(poiindexLatitudeLongitudeIndexName, true));
					mDatabase.executeSql(SqlHelper.dropIndexStatement(poiindexNameIndexName, true));
				}
				catch (Exception)
				{
				}
				finally
				{
					try
					{
						mDatabase.endTransaction(true);
					}
					catch (Exception)
					{
					}
				}
			}
		}

		/// <summary>
		/// Creates one index per cluster-level column, with the column's own name, such as
		/// "ClusterIndex4". It then creates "tPointIndexLatitudeLongitudeIndex" on both coordinates
		/// and an index named "ParentID" on the parent column. Failures are swallowed, and the
		/// transaction is ended with true either way.
		/// </summary>
		public virtual void createIndices()
		{
			if (mDatabase != null)
			{
				var poiindexTableName = DbScheme.tPointIndex.tableName;
				var poiindexLatitudeLongitudeIndexName = poiindexTableName + "LatitudeLongitudeIndex";
				var poiindexNameIndexName = poiindexTableName + DbScheme.tPointIndex.nameName + "Index";

				try
				{
					mDatabase.beginTransaction();

					for (var i = Zero; i <= ClusterAddressCalculator.getMaxClusterLevel(); i++)
					{
						mDatabase.executeSql(SqlHelper.createIndexStatement(poiindexTableName, new[]{DbScheme.tPointIndex.clusterIndexBaseName + i}, DbScheme.tPointIndex.clusterIndexBaseName + i, true));
					}

					mDatabase.executeSql(SqlHelper.createIndexStatement(poiindexTableName, new[]
					                                                           {
						                                                           DbScheme.tPointIndex.latitudeName, DbScheme.tPointIndex.longitudeName
					                                                           }, poiindexLatitudeLongitudeIndexName, true));
					mDatabase.executeSql(SqlHelper.createIndexStatement(poiindexTableName, new[]
					                                                           {
						                                                           DbScheme.tPointIndex.parentIdName
					                                                           }, DbScheme.tPointIndex.parentIdName, true));
				}
				catch (Exception)
				{
				}
				finally
				{
					try
					{
						mDatabase.endTransaction(true);
					}
					catch (Exception)
					{
					}
				}
			}
		}

		/// <summary>
		/// Builds the schema inside one transaction. reInit first drops the meta, phoneme and point
		/// tables and the indices. Then it creates the meta table, writes 2 as the scheme version,
		/// creates the point and phoneme tables and creates the indices.
		/// </summary>
		public override void initDataStructure(bool reInit)
		{
			if (isDbOpen())
			{
				mDatabase.beginTransaction();

				var pointIndexTableName = DbScheme.tPointIndex.tableName;
				var dbSchemeVersionTableCreated = false;
				if (reInit)
				{
					try
					{
						// Each drop uses the same true flag as the other drop statements. An
						// exception here is logged and creation still goes ahead.
						mDatabase.executeSql(SqlHelper.dropTableStatement(DbScheme.tDbSchemeMetaInfo.tableName, true));
						mDatabase.executeSql(SqlHelper.dropTableStatement(DbScheme.tPointIndexPhonemes.tableName, true));
						mDatabase.executeSql(SqlHelper.dropTableStatement(DbScheme.tPointIndex.tableName, true));

						dropIndices();
					}
					catch (Exception e)
					{
						ExceptionEx.printStackTrace(e);
					}
				}

				try
				{
					mDatabase.executeSql(SqlHelper.createTableStatement(DbScheme.tDbSchemeMetaInfo.tableName, DbScheme.tDbSchemeMetaInfo.columnNames, DbScheme.tDbSchemeMetaInfo.columnTypes, false));
					mDatabase.executeSql(SqlHelper.insertStatement(DbScheme.tDbSchemeMetaInfo.tableName, DbScheme.tDbSchemeMetaInfo.columnNames, new object[]{ 2 }));
					// Marks that the meta table and version row exist, which decides the cleanup
					// in the catch below.
					dbSchemeVersionTableCreated = true;

					mDatabase.executeSql(SqlHelper.createTableStatement(pointIndexTableName, DbScheme.tPointIndex.columnNames, DbScheme.tPointIndex.columnTypes, true));

					var poiIndexPhonemesTableStatement = SqlHelper.createTableStatement(DbScheme.tPointIndexPhonemes.tableName, DbScheme.tPointIndexPhonemes.columnNames, DbScheme.tPointIndexPhonemes.columnTypes, false, true);
					mDatabase.executeSql(poiIndexPhonemesTableStatement);

					createIndices();
				}
				catch (Exception)
				{
					// If a step after the version row fails, the database is closed and its file
					// is deleted. A failure before that point leaves everything in place.
					if (dbSchemeVersionTableCreated)
					{
						mDatabase.close();
						var dbFile = new File(mDatabase.getDbFilename());
						dbFile.delete();
					}
				}

				mDatabase.endTransaction(true);
			}
		}

		public virtual void deleteAllClusterMapObjects()
		{
			// Level -1 and no box select the rows whose ClusterIndex0 equals
			// InvalidClusterAddress.
			deleteAllClusterMapObjects(null, -1);
		}

		/// <summary>
		/// Deletes point rows via "ID IN (subquery)". With a positive level, for example 3, it
		/// deletes rows whose ClusterIndex3 is greater than InvalidClusterAddress. Otherwise it
		/// deletes rows whose ClusterIndex0 equals InvalidClusterAddress. A boundingBox further
		/// limits the rows to that area.
		/// </summary>
		public virtual void deleteAllClusterMapObjects(BoundingBox boundingBox, int clusterLevel)
		{
			var sqlStatement = new StringBuilder();

			sqlStatement.append("DELETE FROM ");
			sqlStatement.append(DbScheme.tPointIndex.tableName);
			sqlStatement.append(" WHERE ID IN (SELECT " + DbScheme.tPointIndex.idName + " FROM " + DbScheme.tPointIndex.tableName + " WHERE ");

			if (boundingBox != null)
			{
				sqlStatement.append(SqlHelper.inBoundingBoxFragment(DbScheme.tPointIndex.latitudeName, DbScheme.tPointIndex.longitudeName, boundingBox));
				sqlStatement.append(" AND ");
			}

			if (clusterLevel > 0)
			{
				sqlStatement.append(DbScheme.tPointIndex.clusterIndexBaseName);
				sqlStatement.append(clusterLevel);
				sqlStatement.append(">" + MapConstantsInterface.InvalidClusterAddress + ");");
			}
			else
			{
				sqlStatement.append(DbScheme.tPointIndex.clusterIndexBaseName);
				sqlStatement.append("0=" + MapConstantsInterface.InvalidClusterAddress + ");");
			}

			try
			{
				mDatabase.executeSql(sqlStatement.ToString());
			}
			catch (Exception e)
			{
				ExceptionEx.printStackTrace(e);
			}
		}

		/// <summary>
		/// Sets ClusterIndex1 up to the maximum level to InvalidClusterAddress on every row and
		/// leaves ClusterIndex0 as it is. With a maximum level of 2 this gives "UPDATE tPointIndex
		/// SET ClusterIndex1 = X, ClusterIndex2 = X".
		/// </summary>
		public virtual void setPoiVisibilityToLevel0()
		{
			var sqlStatement = new StringBuilder();

			sqlStatement.append("UPDATE ");
			sqlStatement.append(DbScheme.tPointIndex.tableName);
			sqlStatement.append(" SET ");

			for (var i = 1; i <= ClusterAddressCalculator.getMaxClusterLevel(); i++)
			{
				sqlStatement.append(DbScheme.tPointIndex.clusterIndexBaseName + i + " = " + MapConstantsInterface.InvalidClusterAddress + ", ");
			}

			// Removes the ", " left after the last assignment.
			sqlStatement.delete(sqlStatement.Length() - 2, sqlStatement.Length());

			try
			{
				mDatabase.executeSql(sqlStatement.ToString());
			}
			catch (Exception e)
			{
				ExceptionEx.printStackTrace(e);
			}
		}

		/// <summary>
		/// Within one transaction, deletes the rows whose Type is 2, then loads every row whose
		/// Type is 1. For each, it recomputes every level's cluster index from the position and
		/// saves it. Any exception rolls back with endTransaction(false). The result set stays open
		/// until the finally block, after the transaction has ended.
		/// </summary>
		public virtual void deletePoiClustersAndResetPoiVisibility(IMapObjectStore mapObjectStore)
		{
			IResultSet resultSet = null;
			try
			{
				mDatabase.beginTransaction();

				deleteAllClusters();

				var whereClause = SqlHelper.whereFragment("Type=?", "1");

				var sqlStatement = new StringBuilder();

				addSelectColumnNamesWithoutChildBlob(sqlStatement);
				sqlStatement.append(" WHERE " + whereClause);

				resultSet = mDatabase.executeQuery(sqlStatement.ToString());

				var pois = new VectorNS<Poi>();
				// All rows are read into memory before any write, so the updates do not run while
				// the rows are still being read.
				addPoiObjects(resultSet, pois, mapObjectStore);

				foreach (var poi in pois)
				{
					for (var clusterLevelForPosition = Zero; clusterLevelForPosition <= ClusterAddressCalculator.getMaxClusterLevel(); clusterLevelForPosition++)
					{
						poi.updateClusterIndexForLevelWithPosition(clusterLevelForPosition);
					}

					// This overload does not force the write, so a point is saved only if
					// updateClusterIndexForLevelWithPosition leaves it dirty.
					saveOrUpdateMapObject(poi);
				}

				mDatabase.endTransaction(true);
			}
			catch (Exception e)
			{
				ExceptionEx.printStackTrace(e);
				try
				{
					mDatabase.endTransaction(false);
				}
				catch (Exception)
				{
				}
			}
			finally
			{
				if (resultSet != null)
				{
					try
					{
						resultSet.close();
					}
					catch (Exception)
					{
					}
				}
			}
		}

		/// <summary>
		/// Deletes, in one transaction, the rows inside bb that have a non-negative index at
		/// clusterLevel and a Type of 2. A failure is logged and rolled back with
		/// endTransaction(false).
		/// </summary>
		public virtual void deletePoiClusters(BoundingBox bb, int clusterLevel)
		{
			try
			{
				mDatabase.beginTransaction();

				var tableName = DbScheme.tPointIndex.tableName;
				var whereClause = SqlHelper.inBoundingBoxFragment(DbScheme.tPointIndex.latitudeName, DbScheme.tPointIndex.longitudeName, bb) + " AND " + SqlHelper.whereFragment(DbScheme.tPointIndex.clusterIndexBaseName + clusterLevel + " >= ?", "0") + " AND " + SqlHelper.whereFragment("Type = ?", "2");
				mDatabase.executeSql(SqlHelper.deleteStatement(tableName, whereClause));

				mDatabase.endTransaction(true);
			}
			catch (Exception e)
			{
				ExceptionEx.printStackTrace(e);
				try
				{
					mDatabase.endTransaction(false);
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Returns COUNT(ID), which counts only rows with a non-null ID. Returns Zero for a null
		/// table name, a missing database or any failure.
		/// </summary>
		public virtual int getRowCount(string tableName)
		{
			var rows = Zero;
			if (tableName != null)
			{
				if (mDatabase != null)
				{
					const string columnName = "ID";

					IResultSet resultSet = null;
					try
					{
						resultSet = mDatabase.executeQuery("SELECT Count(" + columnName + ") FROM " + tableName);
						resultSet.moveNext();
						rows = resultSet.getInt(mDatabase.getTableIndexOffset() + 1);
					}
					catch (Exception e)
					{
						ExceptionEx.printStackTrace(e);
					}
					finally
					{
						if (resultSet != null)
						{
							try
							{
								resultSet.close();
							}
							catch (Exception)
							{
							}
						}
					}
				}
			}

			return rows;
		}

		/// <summary>
		/// Counts the rows of the main point table.
		/// </summary>
		public virtual int getPoiCount()
		{
			return getRowCount(DbScheme.tPointIndex.tableName);
		}

		public virtual void saveOrUpdateTrack(MapTrack track)
		{
			if (track != null && track.isDirty())
			{
			}
		}

		/// <summary>
		/// Writes a point when it has a position and is dirty or forced. Each dirty flag adds its
		/// own columns, and savePartial limits the write to position, type, category, cluster child
		/// count and name. The row is inserted when it is not yet stored or forceWrite is set, and
		/// otherwise updated by ID. The phoneme table is kept alongside. A null tableName means the
		/// main point table.
		/// </summary>
		public virtual void saveOrUpdatePoi(Poi poi, string tableName, bool savePartial, bool forceWrite)
		{
			if (poi != null && poi.getPosition() != null && (poi.isDirty() || forceWrite))
			{
				if (tableName == null)
				{
					tableName = DbScheme.tPointIndex.tableName;
				}

				var poiContentValues = new ContentValues();
				// Cluster indices are written for every level 0 to the maximum, never just the
				// changed ones.
				if (!savePartial && (poi.isClusterIndexDirty() || forceWrite))
				{
					for (var i = Zero; i <= ClusterAddressCalculator.getMaxClusterLevel(); i++)
					{
						poiContentValues.put(DbScheme.tPointIndex.clusterIndexBaseName + i, poi.getClusterIndexForLevel(i));
					}
				}

				// savePartial forces position, type, category and name to be written even when
				// they are clean.
				if (savePartial || poi.isPositionDirty() || forceWrite)
				{
					var coordinate = poi.getPosition().getCoordinate();
					poiContentValues.put(DbScheme.tPointIndex.latitudeName, coordinate.getLatitude());
					poiContentValues.put(DbScheme.tPointIndex.longitudeName, coordinate.getLongitude());
					poiContentValues.put(DbScheme.tPointIndex.altitudeName, (double) coordinate.getAltitude());
				}

				if (savePartial || poi.isMapObjectDataDirty() || forceWrite)
				{
					poiContentValues.put(DbScheme.tPointIndex.typeName, poi.getType().value);
					poiContentValues.put(DbScheme.tPointIndex.categoryName, poi.getCategory());
				}

				if (!savePartial && (poi.isPropertiesDirty() || forceWrite))
				{
					poiContentValues.put(DbScheme.tPointIndex.propertiesName, poi.getPropertiesAsJsonString());
				}

				if (!savePartial && (poi.isParentIdDirty() || forceWrite))
				{
					// A null parent is stored as NULL, which parsePoiObject and
					// parseCompletionPoiObject turn back into a null parent.
					poiContentValues.put(DbScheme.tPointIndex.parentIdName, poi.getParentId() != null ? poi.getParentId().ToString() : null);
				}

				if (!savePartial && (poi.isDataSourceDirty() || forceWrite))
				{
					poiContentValues.put(DbScheme.tPointIndex.dataSourceName, poi.getDataSource().value);
					poiContentValues.put(DbScheme.tPointIndex.dataSourceIdName, poi.getDataSourceId());
				}

				if (poi.getType() == MapObject.MetaType.POICLUSTER)
				{
					var cluster = (PoiCluster) poi;
					if (savePartial || cluster.isMapObjectDataDirty() || forceWrite)
					{
						poiContentValues.put(DbScheme.tPointIndex.childCountName, cluster.getOverallChildCount());
						if (!savePartial)
						{
							// The direct child id set is stored as a byte blob, which
							// bytesToUuidHashset turns back into a set.
							poiContentValues.put(DbScheme.tPointIndex.childIdsName, SqlHelper.uuidCollectionToBytes(cluster.getDirectChildIds()));
						}
					}
				}

				var phonemeContentValues = new ContentValues();
				if (savePartial || poi.isNameDirty() || forceWrite)
				{
					poiContentValues.put(DbScheme.tPointIndex.nameName, poi.getName());
				}

				// A phoneme row is written only when the name itself changed, the point is not a
				// cluster, the name is non-null and contains no '{'. A forced or partial save
				// alone does not write one.
				if (poi.isNameDirty() && poi.getType() != MapObject.MetaType.POICLUSTER && poi.getName() != null && poi.getName().IndexOf('{') < Zero)
				{
					var phoneme = Phonemes.fromString(poi.getName());
					phonemeContentValues.put(DbScheme.tPointIndexPhonemes.phonemeName, phoneme);
				}

				// Every write stamps Modified with the current time in milliseconds, so a save
				// always has at least one column.
				poiContentValues.put(DbScheme.tPointIndex.modifiedName, SystemJava.currentTimeMillis());

				// forceWrite takes the insert path even for a stored point, which is what
				// rewritePoiTable needs when it fills its empty Tmp table.
				if (!poi.isAlreadyStoredInDatabase() || forceWrite)
				{
					poiContentValues.put(DbScheme.tPointIndex.idName, poi.getUuid().ToString());
					mDatabase.insert(tableName, poiContentValues);

					if (phonemeContentValues.size() > Zero)
					{
						phonemeContentValues.put(DbScheme.tPointIndexPhonemes.idName, poi.getUuid().ToString());
						mDatabase.insert(DbScheme.tPointIndexPhonemes.tableName, phonemeContentValues);
					}
					// Set after an insert into any table, including a table other than the main
					// one.
					poi.setIsAlreadyStoredInDatabase(true);
				}
				else
				{
					mDatabase.updateWithId(tableName, poiContentValues, poi.getUuid().ToString());

					if (phonemeContentValues.size() > Zero)
					{
						// Any exception from the phoneme update falls back to inserting a phoneme
						// row with the ID.
						try
						{
							mDatabase.updateWithId(DbScheme.tPointIndexPhonemes.tableName, phonemeContentValues, poi.getUuid().ToString());
						}
						catch (Exception)
						{
							phonemeContentValues.put(DbScheme.tPointIndexPhonemes.idName, poi.getUuid().ToString());
							mDatabase.insert(DbScheme.tPointIndexPhonemes.tableName, phonemeContentValues);
						}
					}
				}

				// Dirty flags are cleared only after a full save into the main table. After a
				// partial save or a write elsewhere, the next normal save writes the object again.
				if (!savePartial && tableName.Equals(DbScheme.tPointIndex.tableName))
				{
					poi.setIsDirty(false);
				}
			}
		}

		/// <summary>
		/// Deletes a stored object's row from the point table and its phoneme row. Both tables name
		/// their key "ID", so one where clause serves both. Unsaved objects are left alone.
		/// </summary>
		public virtual void deleteMapObject(MapObject mapObject)
		{
			if (mDatabase != null)
			{
				if (mapObject != null && mapObject.isAlreadyStoredInDatabase())
				{
					string tableName = null;
					string whereClause = null;

					if (mapObject.getType() == MapObject.MetaType.POI || mapObject.getType() == MapObject.MetaType.POICLUSTER)
					{
						tableName = DbScheme.tPointIndex.tableName;
						whereClause = SqlHelper.whereFragment(DbScheme.tPointIndex.idName + "=?", mapObject.getUuid().ToString());
					}
					mDatabase.executeSql(SqlHelper.deleteStatement(tableName, whereClause));
					mDatabase.executeSql(SqlHelper.deleteStatement(DbScheme.tPointIndexPhonemes.tableName, whereClause));
				}
			}
		}

		/// <summary>
		/// Deletes every point row whose Type is 2. Phoneme rows are not touched.
		/// </summary>
		public virtual void deleteAllClusters()
		{
			if (mDatabase != null)
			{
				var tableName = DbScheme.tPointIndex.tableName;
				var whereClause = SqlHelper.whereFragment("Type=?", "2");
				mDatabase.executeSql(SqlHelper.deleteStatement(tableName, whereClause));
			}
		}

		public virtual VectorNS<Poi> getPoiObjects(IResultSet resultSet, IMapObjectStore mapObjectStore)
		{
			var pois = new VectorNS<Poi>();
			addPoiObjects(resultSet, pois, mapObjectStore);
			return pois;
		}

		/// <summary>
		/// Parses every remaining row of resultSet, tags each point with mapObjectStore and appends
		/// it. Rows that parse to null are skipped. The 23-column full select and the 8-column
		/// Partial select fall on either side of the threshold of 20.
		/// </summary>
		public virtual void addPoiObjects(IResultSet resultSet, VectorNS<Poi> mapObjects, IMapObjectStore mapObjectStore)
		{
			if (resultSet != null && mapObjects != null)
			{
				long sumTimeParse = Zero;
				long sumTimeAdd = Zero;

				var tstart = SystemJava.currentTimeMillis();

				//check for number of columns -> if
				//we only select fewer columns, we may
				//assume partial loading -> then it is
				//not required to complete-load the
				//object when the properties are
				//eventually reached
				var isPartial = resultSet.getColumnCount() < 20;

				while (resultSet.moveNext())
				{
					var start = SystemJava.currentTimeMillis();

					Poi poi = null;
					if (isPartial)
					{
						poi = parsePartialPoiObject(resultSet);
					}
					else
					{
						poi = parsePoiObject(resultSet);
					}

					var end = SystemJava.currentTimeMillis();
					sumTimeParse += end - start;

					if (poi != null)
					{
						poi.setSourceMapObjectStore(mapObjectStore);
						mapObjects.addElement(poi);
					}

					sumTimeAdd += SystemJava.currentTimeMillis() - end;
				}

				var tstop = SystemJava.currentTimeMillis();
			}
		}

		public virtual VectorNS<MapObject> getTrackObjects(IResultSet resultSet)
		{
			var mapObjects = new VectorNS<MapObject>();
			addTrackObjects(resultSet, mapObjects);
			return mapObjects;
		}

		/// <summary>
		/// Adds one object per row and skips nulls.
		/// </summary>
		public virtual void addTrackObjects(IResultSet resultSet, VectorNS<MapObject> mapObjects)
		{
			if (resultSet != null && mapObjects != null)
			{
				while (resultSet.moveNext())
				{
					var mapObject = parseTrackObject(resultSet);
					if (mapObject != null)
					{
						mapObjects.addElement(mapObject);
					}
				}
			}
		}

		/// <summary>
		/// Reads the columnNamesQuery layout by position: ID at 1, ClusterIndex0 to ClusterIndex9
		/// at 2 to 11, latitude, longitude and altitude at 12 to 14, then type, category, name and
		/// parent at 15 to 18. Child count, properties, data source, data source id and child ids
		/// follow at 19 to 23. These positions equal the tPointIndex index constants, and any
		/// exception is logged and null is returned.
		/// </summary>
		public virtual Poi parsePoiObject(IResultSet resultSet)
		{
			Poi poi = null;

			try
			{
				var uuid = UUID.fromString(resultSet.getString(mDatabase.getTableIndexOffset() + 1));

				UUID parentId = null;
				var parentIdString = resultSet.getString(mDatabase.getTableIndexOffset() + 18);
				// A null or empty parent string means there is no parent.
				if (parentIdString != null && StringEx.Length(parentIdString) > 0)
				{
					parentId = UUID.fromString(parentIdString);
				}

				var latitude = resultSet.getDouble(mDatabase.getTableIndexOffset() + 12);
				var longitude = resultSet.getDouble(mDatabase.getTableIndexOffset() + 13);
				var altitude = (float) resultSet.getDouble(mDatabase.getTableIndexOffset() + 14);
				var pos = new GeoPoint(new Coordinate(latitude, longitude, altitude));

				// One slot per level, 0 through getMaxClusterLevel, read from consecutive columns
				// that start at position 2.
				var clusterIndices = new long[ClusterAddressCalculator.getMaxClusterLevel() + 1];
				for (var i = 0; i < clusterIndices.Length; i++)
				{
					clusterIndices[i] = resultSet.getLong(mDatabase.getTableIndexOffset() + 2 + i);
				}

				var type = MapObject.MetaType.fromInt(resultSet.getInt(mDatabase.getTableIndexOffset() + 15));
				var category = resultSet.getInt(mDatabase.getTableIndexOffset() + 16);

				var name = resultSet.getString(mDatabase.getTableIndexOffset() + 17);

				var propertiesJsonString = resultSet.getString(mDatabase.getTableIndexOffset() + 20);

				// Data source fields apply to plain points, and child count and child ids to
				// clusters.
				if (type == MapObject.MetaType.POI)
				{
					var dataSource = MapObject.DataSource.fromInt(resultSet.getInt(mDatabase.getTableIndexOffset() + 21));
					var dataSourceId = resultSet.getString(mDatabase.getTableIndexOffset() + 22);

					poi = new Poi(uuid, parentId, clusterIndices, type, category, name, propertiesJsonString, pos, dataSource, dataSourceId);
				}
				else if (type == MapObject.MetaType.POICLUSTER)
				{
					var childCount = resultSet.getInt(mDatabase.getTableIndexOffset() + 19);
					var childIds = SqlHelper.bytesToUuidHashset(resultSet.getBytes(mDatabase.getTableIndexOffset() + 23));

					poi = new PoiCluster(uuid, parentId, clusterIndices, type, category, name, propertiesJsonString, childCount, childIds, pos);
				}

				poi.setIsDirty(false);
				poi.setIsAlreadyStoredInDatabase(true);
				poi.setCompletelyLoaded(true);
			}
			catch (Exception e)
			{
				ExceptionEx.printStackTrace(e);
			}

			return poi;
		}

		/// <summary>
		/// Reads the eight Partial columns by position: ID, latitude, longitude, altitude, type,
		/// category, name, child count. Parent, cluster indices and properties stay null, and the
		/// data source is UNKNOWN. The point is marked not completely loaded so that loadCompletely
		/// can fill the rest.
		/// </summary>
		public virtual Poi parsePartialPoiObject(IResultSet resultSet)
		{
			Poi poi = null;

			try
			{
				var uuid = UUID.fromString(resultSet.getString(mDatabase.getTableIndexOffset() + 1));

				var latitude = resultSet.getDouble(mDatabase.getTableIndexOffset() + 2);
				var longitude = resultSet.getDouble(mDatabase.getTableIndexOffset() + 3);
				var altitude = (float) resultSet.getDouble(mDatabase.getTableIndexOffset() + 4);
				var pos = new GeoPoint(new Coordinate(latitude, longitude, altitude));

				var type = MapObject.MetaType.fromInt(resultSet.getInt(mDatabase.getTableIndexOffset() + 5));

				var category = resultSet.getInt(mDatabase.getTableIndexOffset() + 6);

				var name = resultSet.getString(mDatabase.getTableIndexOffset() + 7);

				if (type == MapObject.MetaType.POI)
				{
					poi = new Poi(uuid, null, null, type, category, name, null, pos, MapObject.DataSource.UNKNOWN, null);
				}
				else if (type == MapObject.MetaType.POICLUSTER)
				{
					var childCount = resultSet.getInt(mDatabase.getTableIndexOffset() + 8);

					poi = new PoiCluster(uuid, null, null, type, category, name, null, childCount, null, pos);
				}

				poi.setIsDirty(false);
				poi.setIsAlreadyStoredInDatabase(true);
				poi.setCompletelyLoaded(false);
			}
			catch (Exception e)
			{
				ExceptionEx.printStackTrace(e);
			}

			return poi;
		}

		/// <summary>
		/// Reads the Completion layout onto an existing object: cluster indices at 1 to 10, parent
		/// at 11, properties at 12, then data source and its id at 13 and 14 for points or child
		/// ids at 15 for clusters. It then marks the object clean and completely loaded, and any
		/// exception is logged.
		/// </summary>
		public virtual void parseCompletionPoiObject(IResultSet resultSet, MapObject mapObject)
		{
			try
			{
				UUID parentId = null;
				var parentIdString = resultSet.getString(mDatabase.getTableIndexOffset() + 11);
				if (parentIdString != null && StringEx.Length(parentIdString) > 0)
				{
					parentId = UUID.fromString(parentIdString);
				}
				mapObject.setParentId(parentId);

				var clusterIndices = new long[ClusterAddressCalculator.getMaxClusterLevel() + 1];
				for (var i = Zero; i < clusterIndices.Length; i++)
				{
					clusterIndices[i] = resultSet.getLong(1 + i + mDatabase.getTableIndexOffset());
				}
				mapObject.setClusterIndices(clusterIndices);

				var propertiesJsonString = resultSet.getString(mDatabase.getTableIndexOffset() + 12);
				mapObject.setPropertiesAsJsonString(propertiesJsonString);

				if (mapObject.getType() == MapObject.MetaType.POI)
				{
					var dataSource = MapObject.DataSource.fromInt(resultSet.getInt(mDatabase.getTableIndexOffset() + 13));
					mapObject.setDataSource(dataSource);
					var dataSourceId = resultSet.getString(mDatabase.getTableIndexOffset() + 14);
					mapObject.setDataSourceId(dataSourceId);
				}
				else if (mapObject.getType() == MapObject.MetaType.POICLUSTER)
				{
					var childIds = SqlHelper.bytesToUuidHashset(resultSet.getBytes(mDatabase.getTableIndexOffset() + 15));
					((PoiCluster) mapObject).setDirectChildIds(childIds);
				}

				mapObject.setIsDirty(false);
				mapObject.setCompletelyLoaded(true);
			}
			catch (Exception e)
			{
				ExceptionEx.printStackTrace(e);
			}
		}

		public virtual MapTrack parseTrackObject(IResultSet resultSet)
		{
			MapTrack mapObject = null;
			try
			{
				mapObject = new MapTrack();
			}
			catch (Exception e)
			{
				ExceptionEx.printStackTrace(e);
			}

			return mapObject;
		}

		/// <summary>
		/// Runs "EXPLAIN QUERY PLAN" on sql and prints the column names and then every row as
		/// tab-separated text.
		/// </summary>
		public virtual void explainQueryPlan(string sql)
		{
			if (mDatabase != null)
			{
				IResultSet resultSet = null;
				try
				{
					resultSet = mDatabase.executeQuery("EXPLAIN QUERY PLAN " + sql);
					foreach (string columnName in resultSet.getColumnNames())
					{
						SystemJava.out2.print(columnName + "\t");
					}
					SystemJava.out2.println();
					SystemJava.out2.println();

					var columnCount = resultSet.getColumnCount();
					while (resultSet.moveNext())
					{
						for (var i = Zero; i < columnCount; i++)
						{
							SystemJava.out2.print(resultSet.getString(i) + "\t");
						}
						SystemJava.out2.println();
					}
				}
				catch (Exception e)
				{
					ExceptionEx.printStackTrace(e);
				}
				finally
				{
					if (resultSet != null)
					{
						try
						{
							resultSet.close();
						}
						catch (Exception)
						{
						}
					}
				}
			}
		}

		/// <summary>
		/// Creates one blob table per cluster level, such as "tClusterBlobCache3", each with an
		/// index named "tClusterBlobCache3_ClusterIndex" on its address column. A failure at one
		/// level is logged and the loop goes on to the next.
		/// </summary>
		public virtual void createDbBlobTables()
		{
			for (var i = Zero; i <= ClusterAddressCalculator.getMaxClusterLevel(); i++)
			{
				try
				{
					var tableName = DbScheme.tClusterBlobCache.tableName + i;

					mDatabase.executeSql(SqlHelper.createTableStatement(tableName, DbScheme.tClusterBlobCache.columnNames, DbScheme.tClusterBlobCache.columnTypes, true));
					mDatabase.executeSql(SqlHelper.createIndexStatement(tableName, DbScheme.tClusterBlobCache.clusterIndexName, tableName + "_" + DbScheme.tClusterBlobCache.clusterIndexName, true));
				}
				catch (Exception e)
				{
					ExceptionEx.printStackTrace(e);
				}
			}
		}

		/// <summary>
		/// Table and column names, SQL types and 1-based column positions shared by every query and
		/// parser in this class.
		/// </summary>
		public class DbScheme : ObjectJava
		{
			public class tDbSchemeMetaInfo : ObjectJava
			{
				public const string tableName = "tDbSchemeMetaInfo";

				public const string dbSchemeVersionName = "DbSchemeVersion";
				public const string dbSchemeVersionType = "REAL";

				public static string[] columnNames = new string[] {
					dbSchemeVersionName
				};
				public static string[] columnTypes = new string[] {
					dbSchemeVersionType
				};
			}

			public class tPointIndex : ObjectJava
			{
				/// <summary>
				/// The main table: one row per point or cluster, keyed by its UUID text.
				/// </summary>
				public const string tableName = "tPointIndex";

				public const string idName = "ID";
				public const string idType = "TEXT PRIMARY KEY";

			    public const int idIndex = 1;

				public const string clusterIndexBaseName = "ClusterIndex";

				public const string clusterIndex0Name = clusterIndexBaseName + "0";
				public const string clusterIndex0Type = "INTEGER";

			    public const int clusterIndex0Index = 2;

				public const string clusterIndex1Name = clusterIndexBaseName + "1";
				public const string clusterIndex1Type = "INTEGER";

			    public const int clusterIndex1Index = 3;

				public const string clusterIndex2Name = clusterIndexBaseName + "2";
				public const string clusterIndex2Type = "INTEGER";

			    public const int clusterIndex2Index = 4;

				public const string clusterIndex3Name = clusterIndexBaseName + "3";
				public const string clusterIndex3Type = "INTEGER";

			    public const int clusterIndex3Index = 5;

				public const string clusterIndex4Name = clusterIndexBaseName + "4";
				public const string clusterIndex4Type = "INTEGER";

			    public const int clusterIndex4Index = 6;

				public const string clusterIndex5Name = clusterIndexBaseName + "5";
				public const string clusterIndex5Type = "INTEGER";

			    public const int clusterIndex5Index = 7;

				public const string clusterIndex6Name = clusterIndexBaseName + "6";
				public const string clusterIndex6Type = "INTEGER";

			    public const int clusterIndex6Index = 8;

				public const string clusterIndex7Name = clusterIndexBaseName + "7";
				public const string clusterIndex7Type = "INTEGER";

			    public const int clusterIndex7Index = 9;

				public const string clusterIndex8Name = clusterIndexBaseName + "8";
				public const string clusterIndex8Type = "INTEGER";

			    public const int clusterIndex8Index = 10;

				public const string clusterIndex9Name = clusterIndexBaseName + "9";
				public const string clusterIndex9Type = "INTEGER";

			    public const int clusterIndex9Index = 11;

				public const string latitudeName = "Latitude";
				public const string latitudeType = "REAL";

			    public const int latitudeIndex = 12;

				public const string longitudeName = "Longitude";
				public const string longitudeType = "REAL";

			    public const int longitudeIndex = 13;

				public const string altitudeName = "Altitude";
				public const string altitudeType = "REAL";

			    public const int altitudeIndex = 14;

				public const string typeName = "Type";
				public const string typeType = "INTEGER";

			    public const int typeIndex = 15;

				public const string categoryName = "Category";
				public const string categoryType = "INTEGER";

			    public const int categoryIndex = 16;

				public const string nameName = "Name";
				public const string nameType = "TEXT";

			    public const int nameIndex = 17;

				public const string parentIdName = "ParentID";
				public const string parentIdType = "TEXT";

			    public const int parentIdIndex = 18;

				public const string childCountName = "ChildCount";
				public const string childCountType = "INTEGER";

			    public const int childCountIndex = 19;

				public const string propertiesName = "Properties";
				public const string propertiesType = "TEXT";

			    public const int propertiesIndex = 20;

				public const string dataSourceName = "DataSource";
				public const string dataSourceType = "INTEGER";

			    public const int dataSourceIndex = 21;

				public const string dataSourceIdName = "DataSourceId";
				public const string dataSourceIdType = "TEXT";

			    public const int dataSourceIdIndex = 22;

				public const string childIdsName = "ChildIds";
				public const string childIdsType = "INTEGER";

			    public const int childIdsIndex = 23;

				public const string modifiedName = "Modified";
				public const string modifiedType = "INTEGER";

			    public const int modifiedIndex = 24;

				public const string synchronizedName = "Synchronized";
				public const string synchronizedType = "INTEGER";

			    public const int synchronizedIndex = 25;


				/// <summary>
				/// The full schema, 25 columns, used to create the main and Tmp tables. The order
				/// must match the tPointIndex index constants and the positions read in
				/// parsePoiObject.
				/// </summary>
				public static string[] columnNames = new string[] {idName, clusterIndex0Name, clusterIndex1Name, clusterIndex2Name, clusterIndex3Name, clusterIndex4Name, clusterIndex5Name, clusterIndex6Name, clusterIndex7Name, clusterIndex8Name, clusterIndex9Name, latitudeName, longitudeName, altitudeName, typeName, categoryName, nameName, parentIdName, childCountName, propertiesName, dataSourceName, dataSourceIdName, childIdsName, modifiedName, synchronizedName };
				public static string[] columnTypes = new string[] {idType, clusterIndex0Type, clusterIndex1Type, clusterIndex2Type, clusterIndex3Type, clusterIndex4Type, clusterIndex5Type, clusterIndex6Type, clusterIndex7Type, clusterIndex8Type, clusterIndex9Type, latitudeType, longitudeType, altitudeType, typeType, categoryType, nameType, parentIdType, childCountType, propertiesType, dataSourceType, dataSourceIdType, childIdsType, modifiedType, synchronizedType };


				/// <summary>
				/// The same columns without Modified and Synchronized, 23 in all. It is the list
				/// that the full reads select.
				/// </summary>
				public static string[] columnNamesQuery = new string[] {idName, clusterIndex0Name, clusterIndex1Name, clusterIndex2Name, clusterIndex3Name, clusterIndex4Name, clusterIndex5Name, clusterIndex6Name, clusterIndex7Name, clusterIndex8Name, clusterIndex9Name, latitudeName, longitudeName, altitudeName, typeName, categoryName, nameName, parentIdName, childCountName, propertiesName, dataSourceName, dataSourceIdName, childIdsName};
				public static string[] columnTypesQuery = new string[] {idType, clusterIndex0Type, clusterIndex1Type, clusterIndex2Type, clusterIndex3Type, clusterIndex4Type, clusterIndex5Type, clusterIndex6Type, clusterIndex7Type, clusterIndex8Type, clusterIndex9Type, latitudeType, longitudeType, altitudeType, typeType, categoryType, nameType, parentIdType, childCountType, propertiesType, dataSourceType, dataSourceIdType, childIdsType};


				public static string[] columnNamesQueryWithoutId = new string[] {clusterIndex0Name, clusterIndex1Name, clusterIndex2Name, clusterIndex3Name, clusterIndex4Name, clusterIndex5Name, clusterIndex6Name, clusterIndex7Name, clusterIndex8Name, clusterIndex9Name, latitudeName, longitudeName, altitudeName, typeName, categoryName, nameName, parentIdName, childCountName, propertiesName, dataSourceName, dataSourceIdName, childIdsName};
				public static string[] columnNamesQueryWithoutChildBlob = new string[] {idName, clusterIndex0Name, clusterIndex1Name, clusterIndex2Name, clusterIndex3Name, clusterIndex4Name, clusterIndex5Name, clusterIndex6Name, clusterIndex7Name, clusterIndex8Name, clusterIndex9Name, latitudeName, longitudeName, altitudeName, typeName, categoryName, nameName, parentIdName, childCountName, propertiesName, dataSourceName, dataSourceIdName};

				/// <summary>
				/// Positions within columnNamesPartial, used by parsePartialPoiObject. Eight
				/// columns stay below addPoiObjects' threshold of 20.
				/// </summary>
				public class Partial : ObjectJava
				{
					public const int idIndex = 1;
					public const int latitudeIndex = 2;
					public const int longitudeIndex = 3;
					public const int altitudeIndex = 4;
					public const int typeIndex = 5;
					public const int categoryIndex = 6;
					public const int nameIndex = 7;
					public const int childCountIndex = 8;

					//NOTE: the DataSource is being intentionally excluded for performance and memory reasons
					//NOTE: same goes for DataSourceId & Properties

					public static string[] columnNamesPartial = new string[] {tPointIndex.idName, tPointIndex.latitudeName, tPointIndex.longitudeName, tPointIndex.altitudeName, tPointIndex.typeName, tPointIndex.categoryName, tPointIndex.nameName, tPointIndex.childCountName};
					public static string[] columnTypesPartial = new string[] {tPointIndex.idType, tPointIndex.latitudeType, tPointIndex.longitudeType, tPointIndex.altitudeType, tPointIndex.typeType, tPointIndex.categoryType, tPointIndex.nameType, tPointIndex.childCountType};
				}

				/// <summary>
				/// Positions within columnNamesCompletion, which is what parseCompletionPoiObject
				/// reads.
				/// </summary>
				public class Completion : ObjectJava
				{
					public const int clusterIndex0Index = 1;
					public const int clusterIndex1Index = 2;
					public const int clusterIndex2Index = 3;
					public const int clusterIndex3Index = 4;
					public const int clusterIndex4Index = 5;
					public const int clusterIndex5Index = 6;
					public const int clusterIndex6Index = 7;
					public const int clusterIndex7Index = 8;
					public const int clusterIndex8Index = 9;
					public const int clusterIndex9Index = 10;
					public const int parentIdIndex = 11;
					public const int propertiesIndex = 12;
					public const int dataSourceIndex = 13;
					public const int dataSourceIdIndex = 14;
					public const int childIdsIndex = 15;

					public static string[] columnNamesCompletion = new string[] {clusterIndex0Name, clusterIndex1Name, clusterIndex2Name, clusterIndex3Name, clusterIndex4Name, clusterIndex5Name, clusterIndex6Name, clusterIndex7Name, clusterIndex8Name, clusterIndex9Name, parentIdName, propertiesName, dataSourceName, dataSourceIdName, childIdsName};
				}
			}

			public class tClusterBlobCache : ObjectJava
			{
				/// <summary>
				/// Used as a prefix: the cluster level is appended to form one table per level.
				/// </summary>
				public const string tableName = "tClusterBlobCache";

				public const string clusterIndexName = "ClusterIndex";
				public const string clusterIndexType = "INTEGER";

				public const string categoryName = "Category";
				public const string categoryType = "INTEGER";

				public const string blobName = "Blob";
				public const string blobType = "BLOB";

				public static string[] columnNames = new string[] {clusterIndexName, categoryName, blobName};
				public static string[] columnTypes = new string[] {clusterIndexType, categoryType, blobType};
			}

			public class tPointIndexPhonemes : ObjectJava
			{
				/// <summary>
				/// One row per point, with the same ID as the point row, holding the phoneme form
				/// of its name for searching.
				/// </summary>
				public const string tableName = "tPointIndexPhonemes";

				public const string idName = "ID";
				public const string idType = "TEXT PRIMARY KEY";

			    public const int idIndex = 1;

				public const string phonemeName = "Phoneme";
				public const string phonemeType = "TEXT";

			    public const int phonemeIndex = 2;

				public static string[] columnNames = new string[] {idName, phonemeName};
				public static string[] columnTypes = new string[] {idType, phonemeType};
			}

			public class tPathIndex : ObjectJava
			{
				public const string tableName = "tPathIndex";
			}
		}

		/// <summary>
		/// Rebuilds the point table from the rows reached through the cluster ranges that cover
		/// boundingBox, all in one transaction. Each level's rows are copied into "tPointIndexTmp".
		/// Then the indices and the old table are dropped, Tmp is renamed to the main name and the
		/// indices are recreated. Rows not copied are gone after the drop. A failure is logged and
		/// rolled back with endTransaction(false).
		/// </summary>
		public virtual void rewritePoiTable(BoundingBox boundingBox, IMapObjectStore mapObjectStore)
		{
			try
			{
				beginTransaction();

				var dbTmpPointIndexTableName = DbScheme.tPointIndex.tableName + "Tmp";

				mDatabase.executeSql(SqlHelper.createTableStatement(dbTmpPointIndexTableName, DbScheme.tPointIndex.columnNames, DbScheme.tPointIndex.columnTypes, true));

				for (var clusterLevel = Zero; clusterLevel <= ClusterAddressCalculator.getMaxClusterLevel(); clusterLevel++)
				{
					var rewrittenPois = Zero;

					// The overflow variant of the range calculation is used, so the queried ranges
					// may extend beyond the box itself.
					var tmpClusterAddresses = ClusterAddressCalculator.calculateClusterAddressesForRangeWithOverflow(clusterLevel, boundingBox);
					var tmpMapObjects = new VectorNS<Poi>();
					foreach (ClusterAddressSet addressSet in tmpClusterAddresses)
					{
						foreach (long clusterAddress in addressSet.mAddressStartValues)
						{
							tmpMapObjects.clear();
							// Fully loads one inclusive address range at this level, ordered by
							// address and category.
							addMapObjects(tmpMapObjects, clusterLevel, clusterAddress, addressSet.mAddressRange, mapObjectStore);
							if (tmpMapObjects.size() > Zero)
							{
								foreach (var poi in tmpMapObjects)
								{
									var rewritePoi = true;

									// A point is copied only at its lowest level with a
									// non-negative index. Indices of -1, -1 and 42 copy it during
									// the level 2 pass, when 42 lies in a queried range, and skip
									// it at every higher level.
									for (var writeClusterLevel = clusterLevel - 1; writeClusterLevel >= Zero; writeClusterLevel--)
									{
										if (poi.getClusterIndexForLevel(writeClusterLevel) >= Zero)
										{
											rewritePoi = false;
											break;
										}
									}

									if (rewritePoi)
									{
										// Forced into Tmp, so the insert path is taken and the
										// dirty flags stay set because the table is not the main
										// one.
										saveOrUpdateMapObject(poi, dbTmpPointIndexTableName, false, true);
										rewrittenPois++;
									}
								}
							}
						}
					}
					SystemJava.out2.println("Cluster level " + clusterLevel + ": re-wrote " + rewrittenPois + " pois");
				}

				SystemJava.out2.println("dropping indices...");
				// Indices are dropped before the old table goes, and createIndices rebuilds them
				// on the renamed table.
				dropIndices();

				SystemJava.out2.println("dropping old table...");
				mDatabase.executeSql(SqlHelper.dropTableStatement(DbScheme.tPointIndex.tableName, true));

				SystemJava.out2.println("renaming table...");
				mDatabase.executeSql(SqlHelper.renameTableStatement(dbTmpPointIndexTableName, DbScheme.tPointIndex.tableName));

				SystemJava.out2.println("re-create indices...");
				createIndices();

				SystemJava.out2.println("end transaction...");
				endTransaction();
			}
			catch (Exception e)
			{
				ExceptionEx.printStackTrace(e);
				try
				{
					mDatabase.endTransaction(false);
				}
				catch (Exception)
				{
				}
			}
		}
	}
}
