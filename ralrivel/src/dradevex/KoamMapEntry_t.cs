using System;
using System.Globalization;

namespace dradevex
{
	/// <summary>
	/// A map given for export: name, file, scale and corners. Its text form, one "map" value of an
	/// export message, is "name@file@scale@lon@lat@lon@lat" with the top-left corner first and
	/// each corner written longitude first, as the message's "area" value.
	/// </summary>
	internal class KoamMapEntry_t : IComparable
	{
		public string mMapName;
		public string mMapFileName;
		public long mScale;
		public KoamWorldRegion_t mBounds;

		public KoamMapEntry_t(string name, string file, long scale, KoamWorldRegion_t bounds)
		{
			mMapName = name;
			mMapFileName = file;
			mScale = scale;
			mBounds = bounds;
		}

		public KoamMapEntry_t(string serialized)
		{
			string[] parts = serialized.Split('@');
			if (parts.Length != 7)
				throw new FormatException("Karte: " + serialized);
			mMapName = parts[0];
			mMapFileName = parts[1];
			mScale = long.Parse(parts[2], CultureInfo.InvariantCulture);
			mBounds = new KoamWorldRegion_t();
			mBounds.mTopLeft = new Coordinate(parts[4], parts[3]);
			mBounds.mBottomRight = new Coordinate(parts[6], parts[5]);
		}

		public string serialize()
		{
			return mMapName + "@" + mMapFileName + "@" + mScale.ToString(CultureInfo.InvariantCulture)
				+ "@" + Coordinate.convert(mBounds.mTopLeft.getLongitude()) + "@" + Coordinate.convert(mBounds.mTopLeft.getLatitude())
				+ "@" + Coordinate.convert(mBounds.mBottomRight.getLongitude()) + "@" + Coordinate.convert(mBounds.mBottomRight.getLatitude());
		}

		/// <summary>
		/// Orders by scale, the most detailed (smallest scale number) first.
		/// </summary>
		public int CompareTo(object obj)
		{
			return mScale.CompareTo(((KoamMapEntry_t)obj).mScale);
		}

		public override string ToString()
		{
			return mMapName + " 1:" + mScale + " (" + mMapFileName + ")";
		}
	}
}
