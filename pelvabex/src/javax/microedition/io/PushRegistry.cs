namespace javax.microedition.io
{
	/// This class provides methods to manage dynamic push registry entries.
	///  Based on J2ME, MIDP 2.0
	public class PushRegistry
	{
		/// Registers a connection-based application for dynamic 
		///  invocation on data arrival and specifies the security filter.
		public static void registerConnection(string connection, string midlet, string filter)
		{
		}


		/// Unregisters a connection string registered dynamically.
		public static bool unregisterConnection(string connection)
		{
			// Nothing is ever registered, so unregistering always reports failure.
			return false;
		}

		/// Gets an array of strings containing all connection-based applications
		///  registered via a manifest or dynamically.
		public static string[] listConnections(bool available)
		{
            // Callers must handle null here, not an empty array.
            return null;
		}


		/// Gets the name of the MIDlet registered to handle a specific connection.
		public static string getMIDlet(string connection)
		{
            return null;
		}


		/// Gets the filter of the connection registered dynamically.
		public static string getFilter(string connection)
		{
            return null;
		}

		/// Registers an alarm-based MIDlet for launching the application.
		///  Must allow explicit cancellation.
		public static long registerAlarm(string midlet, long time)
		{
			// Returns 0 without scheduling anything.
			return 0; // always good
		}
	}
}
