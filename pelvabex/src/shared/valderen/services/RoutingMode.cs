/*
 * Defines three routing modes, foot, bike and car, each carrying a display name read from
 * StringTable when the class is initialised. AllRoutingModes lists them in that order.
 */
namespace shared.valderen.services
{
    using StringTable = shared.valderen.lang.StringTable;

    public class RoutingMode : java.lang.ObjectJava
    {
        public static RoutingMode Foot = new RoutingMode(StringTable.mRoutingModeName_Foot);
        public static RoutingMode Bike = new RoutingMode(StringTable.mRoutingModeName_Bike);
        public static RoutingMode Car = new RoutingMode(StringTable.mRoutingModeName_Car);
        public static RoutingMode[] AllRoutingModes = new RoutingMode[] { Foot, Bike, Car };

        public string mName;

        /// <summary>
        /// The constructor is internal, so code outside the assembly can only use the three static
        /// instances.
        /// </summary>
        internal RoutingMode(string name)
        {
            mName = name;
        }

        public virtual string getName()
        {
            return mName;
        }

        public override string ToString()
        {
            return getName();
        }
    }
}
