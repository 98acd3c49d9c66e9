/*
 * Holds the process-wide INavDefaults, starting with NavDefaultsDefault until setup installs
 * another. NavCommand reads its navpoint distance threshold from this instance. An instance of
 * this class also carries its own 100 m / 10 s threshold, but the class does not implement
 * INavDefaults.
 */
using shared.valderen.log;
using shared.valderen.nav.impl;

namespace shared.valderen.nav
{
    public class NavDefaults : java.lang.ObjectJava
    {
        public static INavDefaults mInstance = new NavDefaultsDefault();

        public AlgorithmicDistance mShowNavpointDistance;

        private void initMembers()
        {
            mShowNavpointDistance = new AlgorithmicDistance(100, 10);
        }

        public static void setup(INavDefaults navDefaults)
        {
            if (navDefaults == null)
            {
                // Rejecting null keeps getInstance non-null for callers such as NavCommand.
                throw new java.lang.NullPointerException("navDefaults must not be null!");
            }
            mInstance = navDefaults;
        }

        public static INavDefaults getInstance()
        {
            return mInstance;
        }

        #region Constructor

        public NavDefaults()
            : base()
        {
            initMembers();
        }

        #endregion Constructor
    }
}
