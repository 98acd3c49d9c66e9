/*
 * Keeps GPS reader monikers in insertion order and turns them into a matching array of display
 * names. An index chosen from that name array leads back to the same moniker through elementAt.
 */
using pelvabex.util;
using shared.valderen.util;
using pelvabex.location;

namespace pelvabex.gps
{
    /** Supports list of devices. */
    public class GpsReaderMonikerList : java.lang.ObjectJava {
        public java.util.Vector<object> mElements;
        private void initMembers() {
            mElements = new java.util.Vector<object>();
        }
        
        public virtual void addElement(IGpsReaderMoniker elem) {
            mElements.addElement(elem);
        }
        public virtual IGpsReaderMoniker elementAt(int index) {
            return (IGpsReaderMoniker) mElements.elementAt(index);
        }
        public virtual int size() {
            return mElements.size();
        }
        public virtual string[] getDeviceNames() {
            string[] rcs = new string[size()];
            for (int i = 0; i < size(); i++) {
                // A null element leaves a null name in its slot, so the array indexes stay aligned
                // with mElements.
                if (elementAt(i) != null) {
                    rcs[i] = elementAt(i).getDisplayName();
                }
            }
            return rcs;
        }
        public GpsReaderMonikerList() {
            initMembers();
        }
    }
}
