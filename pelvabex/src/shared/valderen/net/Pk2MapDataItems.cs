/*
 * Indexes the map's .pk2 packs by the BoundingPolygon value read from each pack's atlas.mf, then
 * serves requested entries from the pack that holds them. Tile requests carry z/x/y numbers in
 * their path. getXYZFile tries the pack cached in lastItem first; otherwise it scans the packs
 * whose polygon contains the tile and caches the one that returned data. Non-tile requests go to
 * lastItem or, before any hit, to the first indexed pack.
 */
using java.util.zip;
using shared.valderen.util;
using shared.valderen.io;
using shared.valderen.location;
using shared.valderen;
using shared.valderen.io.pk;
using shared.valderen.net;
using FileInputStream = pelvabex.io.FileInputStream;
using FileIo = pelvabex.io.FileIo;


namespace shared.valderen.net
{
public class Pk2MapDataItems : java.lang.ObjectJava
{
	public const string BOUNDING_POLYGON = "BoundingPolygon";
	public VectorNS<Pk2MapDataItem> items;

	public Pk2MapDataItem lastItem;
	public class Pk2MapDataItem : java.lang.ObjectJava
	{
		public OsmBoundingPolygon bounding;
		public PkFileUrl pkFileUrl;

		public Pk2MapDataItem(PkFileUrl pkFileUrl, OsmBoundingPolygon bounding)
		{
			this.pkFileUrl = pkFileUrl;
			this.bounding = bounding;
		}
	}


	private void initMembers() //@UsedByClassGenerator
	{
		items = new VectorNS<Pk2MapDataItem>();
	}
	public Pk2MapDataItems(string[] pk2Files)
	{
		initMembers();

		for (var i = 0; i < pk2Files.Length; i++)
		{
			var pkFilePath = pk2Files[i];

			// A pack is skipped if it is missing, has no atlas.mf, has an empty atlas or lacks the
			// BoundingPolygon key, so items can hold fewer entries than pk2Files.
			if (!FileIo.exists(pkFilePath))
			{
				continue;
			}

			var fileUrl = new PkFileUrl(pkFilePath + "/atlas.mf");
			var atlasFile = Pk2FileRead.getFile(fileUrl, false, null);

			if (atlasFile != null)
			{
				if (!atlasFile.isEmpty())
				{
					var ht = new MyHashtable();

					ht.load(atlasFile);

					var item = ht.get(BOUNDING_POLYGON);

					if (item != null)
					{
						items.add(new Pk2MapDataItem(fileUrl, new OsmBoundingPolygon((string)item)));
					}
				}

				atlasFile.close();
			}
		}
	}

	public virtual FileInputStream getFile(string pkFilePath)
	{
		if (FileIo.exists(pkFilePath))
		{
			var ll = getXYZ(pkFilePath);

			if (ll == null)
			{
				return getInputStream(pkFilePath, lastItem != null ? lastItem : items.firstElement());
			}
			else
			{
				return getXYZFile(pkFilePath, ll[X], ll[Y], ll[Z]);
			}
		}

		return null;
	}

	/// <summary>
	/// These index into the getXYZ result, where the three trailing numbers of a path appear in z,
	/// x, y order.
	/// </summary>
	public const int Z = 0;
	public const int Y = 2;
	public const int X = 1;

	public virtual FileInputStream getXYZFile(string pkFilePath, int x, int y, int z)
	{
		if (lastItem != null)
		{
			var input = getInputStream(pkFilePath, lastItem);

			if ((input != null) && !input.isEmpty())
			{
				return input;
			}

			// A cached pack that returns nothing is dropped, so the scan below can pick a new one.
			lastItem = null;
		}

		if (lastItem == null)
		{
			foreach (Pk2MapDataItem pk2MapDataItem in items)
			{
				if (pk2MapDataItem.bounding.contains(x, y, z))
				{
					var input = getInputStream(pkFilePath, pk2MapDataItem);

					if ((input != null) && !input.isEmpty())
					{
						lastItem = pk2MapDataItem;
						return input;
					}
				}
			}
		}

		return null;
	}

	public virtual FileInputStream getInputStream(string pkFilePath, Pk2MapDataItem targetItem)
	{
		if (targetItem != null)
		{
			var fileUrl = new PkFileUrl(pkFilePath);

			fileUrl.setPkfile(targetItem.pkFileUrl.getPkfile());

			var input = Pk2FileRead.getFile(fileUrl, false, null);

			// An empty stream is closed but still returned; callers check isEmpty and treat it as
			// a miss.
			if ((input != null) && input.isEmpty())
			{
				input.close();
			}

			return input;
		}

		return null;
	}

	public virtual int[] getXYZ(string pkFilePath)
	{
		var strLen = pkFilePath.Length;
		java.lang.StringBuffer sb = new java.lang.StringBuffer();
		var max = 3;

		var result = new int[max];


		// Scans backwards, filling result from its last slot. For .../14/8800/5600.pbf it stores
		// 5600, then 8800, then 14, and stops. A non-digit met after the first number, as in
		// /abc/5.pbf, returns null.
		for (var i = strLen - 1; i > 0; --i)
		{
			var c = pkFilePath[i];

			if (c == '.' || c == '/')
			{
				if (sb.Length() > 0)
				{
					string value = sb.ToString();

					result[--max] = java.lang.IntegerJava.parseInt(value);

					if (max == 0)
					{
						break;
					}

					sb = new java.lang.StringBuffer();
				}
			}
			else if ((c <= '9') && (c >= '0'))
			{
				sb.insert(0, c);
			}
			else if (max != 3)
			{
				return null;
			}
		}

		return result;
	}
}
}
