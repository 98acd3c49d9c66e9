using System;
namespace shared.valderen.location
{
	/// <summary> This superclass holds the textual description of a location.
	/// </summary>
	public class LocationDescription : java.lang.ObjectJava
	{
		/// <summary> the place description (PD) </summary>
		public String description;
		
		///<summary> sets the place description </summary>
		public virtual void  setDescriptionString(String desc)
		{
			// A null argument is stored as it is.
			description = desc;
		}
		
		/// <summary> returns the place description </summary>
		public virtual String getDescriptionString()
		{
			return description;
		}
		
		public LocationDescription():base()
		{
			// Starts empty rather than null, so a read before any set yields a string.
			description = "";
		}
		
	}
}
