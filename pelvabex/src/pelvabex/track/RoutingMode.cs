/*
 * Fixed set of three routing modes, each a shared instance named by a localized text. The internal
 * constructor keeps other assemblies from adding more, and AllRoutingModes lists them as Foot,
 * Bike, Car.
 */
namespace pelvabex.track
{
    using StringTable = pelvabex.lang.StringTable;

    public class RoutingMode : java.lang.ObjectJava
    {
        public static RoutingMode Foot = new RoutingMode(StringTable.mRoutingModeName_Foot);
        public static RoutingMode Bike = new RoutingMode(StringTable.mRoutingModeName_Bike);
        public static RoutingMode Car = new RoutingMode(StringTable.mRoutingModeName_Car);

        public static RoutingMode[] AllRoutingModes = new RoutingMode[] {Foot, Bike, Car};

        public string mName = null;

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
