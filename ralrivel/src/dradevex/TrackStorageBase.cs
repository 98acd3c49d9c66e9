/*
 * Holds per-instance string options for the track readers and writers of each file format.
 * Subclasses implement format, read and write, and check the options through the protected flag
 * helpers.
 */
using System;
using System.Collections.Generic;

namespace dradevex
{
	public abstract class TrackStorageBase : ITrackStorage
	{
		public static string PropertyNoHeightMeters = "Prop.NoHeightMeters";

		private Dictionary<string, string> properties = new Dictionary<string, string>();

		public abstract FileFormat.eFileFormats getFormat();
		public abstract void writeTrack(Track trk, String filename);
		public abstract void readTrack(String filename, Track dstTrack);

		public virtual void setProperty(TrackStoragePropertyName param, String value)
		{
			properties[param.Name] = value;
		}

		public virtual String getProperty(TrackStoragePropertyName param)
		{
			String val;
			if (properties.TryGetValue(param.Name, out val))
			{
				return val;
			}

			return null;
		}

		protected bool IsNoHeightMeters()
		{
			// Only the exact string "True" sets the flag; an unset property yields null, so the
			// flag defaults to false.
			return getProperty(TrackStoragePropertyName.PropertyNoHeightMeters) == "True";
		}

		protected bool IsNoWaypoints()
		{
			return getProperty(TrackStoragePropertyName.PropertyNoWaypoints) == "True";
		}
	}

}
