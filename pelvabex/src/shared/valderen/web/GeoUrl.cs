using System;
using valderen.io;
using shared.valderen.location;
using shared.valderen.util;
using shared.valderen.web;
using java.lang;

namespace shared.valderen.web
{
	public class GeoUrl : java.lang.ObjectJava
	{
		public class UnsupportedGeoUrlException : java.lang.RuntimeException
		{
			internal UnsupportedGeoUrlException(shared.valderen.web.ReceivedUrl url) : base(shared.valderen.lang.StringTable.mGeoUrlNotSupported + " '" + url.getUrl() + "'")
			{
			}
		}

		public double latitude;

		public double longitude;

		public string name;

		public GeoUrl(shared.valderen.web.ReceivedUrl url)
		{
			string n1 = "geo://";
			string original = url.getUrlNoParameters();
			if (original.startsWith(n1))
			{
				original = original.replace(n1, "geo:");
			}
			if (!"geo".Equals(url.getProtocol()))
			{
				throw new java.lang.RuntimeException("Invalid protocol '" + url.getProtocol() + "', 'geo' expected!");
			}
			// Here the name comes from the third part of q if present; fewer than two parts throws
			// UnsupportedGeoUrlException.
			if ("geo:0,0".Equals(original))
			{
				// we need to extract pos from parameters
				string q = url.getParameters().getString("q");
				if (q == null)
				{
					throw new java.lang.RuntimeException("Parameter 'q' missing!");
				}
				string[] qa = shared.valderen.util.StringHelper.splitAfterChars(q, new char[] { ',', '(', ')' });
				if (qa.Length >= 2)
				{
					this.latitude = java.lang.DoubleJava.valueOf(qa[0]);
					this.longitude = java.lang.DoubleJava.valueOf(qa[1]);
					this.name = qa.Length > 2 ? qa[2] : null;
				}
				else
				{
					throw new shared.valderen.web.GeoUrl.UnsupportedGeoUrlException(url);
				}
				return;
			}
			// With fewer than two parts no exception is raised and latitude and longitude stay 0.
			string[] a = original.substring("geo:".Length).split(",");
			if (a.Length >= 2)
			{
				this.latitude = java.lang.DoubleJava.valueOf(a[0]);
				this.longitude = java.lang.DoubleJava.valueOf(a[1]);
				this.name = url.getParameters().getString("q");
			}
		}

		public virtual double getLatitude()
		{
			return this.latitude;
		}

		public virtual double getLongitude()
		{
			return this.longitude;
		}

		public virtual string getLocationName()
		{
			return this.name;
		}

		public virtual shared.valderen.location.Coordinate getPosition()
		{
			// The third Coordinate argument is always 0, whatever the URL held.
			return new shared.valderen.location.Coordinate(this.latitude, this.longitude, 0);
		}
	}
}
