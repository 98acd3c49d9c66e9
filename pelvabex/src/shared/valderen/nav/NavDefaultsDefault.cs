/*
 * Gives a fixed navpoint threshold of 100 meters or 10 seconds of travel, with no properties
 * behind it. NavDefaults uses it until setup installs another INavDefaults.
 */
using System.Xml.Serialization;
using shared.valderen.lang;
using shared.valderen.nav.impl;

namespace shared.valderen.nav
{
    public class NavDefaultsDefault : java.lang.ObjectJava, INavDefaults
    {
        private void initMembers()
        {
            mShowNavpointDistance = new shared.valderen.nav.impl.AlgorithmicDistance(100, 10);
        }

        #region INavDefaults Members

        public virtual AlgorithmicDistance getShowNavPointDistance()
        {
            return mShowNavpointDistance;
        }

        /// <summary>
        /// Nothing to prepare; the threshold is complete once the constructor has run.
        /// </summary>
        public virtual void init()
        {
        }

        #endregion INavDefaults Members

        #region Constructor

        public NavDefaultsDefault()
            : base()
        {
            initMembers();
        }

        #endregion Constructor

        public AlgorithmicDistance mShowNavpointDistance;
    }
}
