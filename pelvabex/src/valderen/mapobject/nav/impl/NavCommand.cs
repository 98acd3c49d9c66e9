/*
 * Ties a navigation command type to a point of interest and writes the type's id into the poi's
 * properties, so createFromPoi can later rebuild the command from the poi alone. Proximity checks
 * go through a detector made per command with the configured nav-point distance.
 */
namespace valderen.mapobject.nav.impl
{
using pelvabex.util;
using pelvabex.location;

 public class NavCommand : java.lang.ObjectJava, INavCommand
 {
   /// <summary>
   /// Named flag values for the internal constructor's choice of whether to write the type id into
   /// the poi.
   /// </summary>
   public static bool AddNavCommandTypeId = true;
   public static bool DontAddNavCommandTypeId = false;
   public const string PropNavCommandTypeId = "NavCommand.TypeId";

   public Poi mPoi;
   public NavCommandType mNavCommandType;
   public ProximityDetector mProximityDetector;

   private void initMembers() {
     mProximityDetector = new ProximityDetector(NavDefaults.getInstance().getShowNavPointDistance());
   }

   public NavCommand(NavCommandType navCommandType, Poi poi) :
     this(navCommandType, poi, AddNavCommandTypeId)
   {
   }

   internal NavCommand(NavCommandType navCommandType, Poi poi,
   bool addTypeId)
   {
     initMembers();
     mPoi = poi;
     mNavCommandType = navCommandType;
     if (addTypeId) {
       // Any earlier id is removed before the new one is stored, so the poi ends up carrying this
       // command's type.
       if (mPoi.getProperties().has(PropNavCommandTypeId)) {
         mPoi.getProperties().remove(PropNavCommandTypeId);
       }
       mPoi.getProperties().put(PropNavCommandTypeId, navCommandType.getId());
     }
   }

   /// <summary>
   /// Returns null when the poi has no id, when the stored id is null, or when no type matches it;
   /// the last two are logged. A rebuilt command does not rewrite the id it was read from.
   /// </summary>
   public static INavCommand createFromPoi(Poi poi)
   {
     if (poi.getProperties().has(PropNavCommandTypeId)) {
       string id = poi.getProperties().getString(PropNavCommandTypeId);
       if (id == null) {
         Log.logErrorNoUi("navCommandTypeId ist null? for Poi: " + poi);
         return null;
       }
       NavCommandType cmdType = NavCommandType.getById(id);
       if (cmdType == null) {
         Log.logErrorNoUi("navCommandType \"" + id + "\" not found! for Poi: " + poi);
         return null;
       }
       return new NavCommand(cmdType, poi, DontAddNavCommandTypeId);
     }
     else {
       return null;
     }
   }

   public virtual Poi getPoi()
   {
     return mPoi;
   }

   public virtual string getText()
   {
     return mPoi.getName();
   }

   public virtual NavCommandType getNavCommandType()
   {
     return mNavCommandType;
   }

   public virtual string getInfoImagePath()
   {
     return mPoi.getImagePath();
   }

   /// <summary>
   /// Each check is stamped with the current time in milliseconds along with the position.
   /// </summary>
   public virtual NavProximityInfo getProximity(Coordinate pos)
   {
     return mProximityDetector.updateAndCheckIfApproaching(
     System.SystemJava.currentTimeMillis(), pos, mPoi);
   }
 }
}
