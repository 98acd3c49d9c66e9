/*
 * Reasons for moving the map to a location; the instances carry no data and are told apart by
 * reference.
 */
namespace pelvabex.apps.common {
public class SetLocationReason : java.lang.ObjectJava{
	    public static SetLocationReason PluginCall = new SetLocationReason();
	    public static SetLocationReason OpenMap = new SetLocationReason();
	    public static SetLocationReason OpenNms = new SetLocationReason();
	    public static SetLocationReason OpenTrack = new SetLocationReason();
	    public static SetLocationReason LocationSearch = new SetLocationReason();
	    public static SetLocationReason GotoWaypoint = new SetLocationReason();	    

	/// <summary>
	/// The internal constructor keeps new reasons from being created outside this assembly.
	/// </summary>
	internal  SetLocationReason(){
	}
}
}
