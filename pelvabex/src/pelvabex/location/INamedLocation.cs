namespace pelvabex.location {

	/// <summary>
	/// A place with a name and details.
	/// </summary>
	public interface INamedLocation {
		Coordinate getLocation();
		string getName();
		string getInfoUrl();

		// Category, ZIP code or administrative code, usually something that may be
		// used as a prefix for the name
		string getCategory();
		string getDescription();

	}

}
