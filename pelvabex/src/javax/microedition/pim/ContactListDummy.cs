using java.io;
using java.lang;
using java.util;
using javax.microedition.pim;

namespace javax.microedition.pim
{
    /// <summary>
    /// Contact list that holds nothing: every query returns null, false or 0 and every change is
    /// ignored. Callers must check for null before enumerating or indexing.
    /// </summary>
    public class ContactListDummy : PIM, ContactList, PIMList
    {
        public Contact createContact()
        {
            // No contact is created, so callers get null rather than an empty contact.
            return null;
        }

        public Contact importContact(Contact p0)
        {
            return null;
        }

        public void removeContact(Contact p0)
        {
        }

        public string getName()
        {
            return null;
        }

        public void close()
        {
        }

        /// <summary>
        /// All three item enumerations return null, not an empty enumeration, so a loop over them
        /// must test for null first.
        /// </summary>
        public Enumeration<object> items(PIMItem p0)
        {
            return null;
        }

        public Enumeration<object> items(string p0)
        {
            return null;
        }

        public Enumeration<object> items()
        {
            return null;
        }

        public string[] getCategories()
        {
            return null;
        }

        /// <summary>
        /// Zero means no category can be added, which matches addCategory doing nothing.
        /// </summary>
        public int maxCategories()
        {
            return 0;
        }

        public java.util.Enumeration itemsByCategory(string p0)
        {
            return null;
        }

        public bool isCategory(string p0)
        {
            return false;
        }

        public void addCategory(string p0)
        {
        }

        public void deleteCategory(string p0, bool p1)
        {
        }

        public void renameCategory(string p0, string p1)
        {
        }

        /// <summary>
        /// No field, attribute or array element is reported as supported, so code that checks
        /// support first never reaches the label or size queries.
        /// </summary>
        public bool isSupportedField(int p0)
        {
            return false;
        }

        public int[] getSupportedFields()
        {
            return null;
        }

        public bool isSupportedAttribute(int p0, int p1)
        {
            return false;
        }

        public int[] getSupportedAttributes(int p0)
        {
            return null;
        }

        public bool isSupportedArrayElement(int p0, int p1)
        {
            return false;
        }

        public int[] getSupportedArrayElements(int p0)
        {
            return null;
        }

        public int getFieldDataType(int p0)
        {
            return 0;
        }

        public string getFieldLabel(int p0)
        {
            return null;
        }

        public string getAttributeLabel(int p0)
        {
            return null;
        }

        public string getArrayElementLabel(int p0, int p1)
        {
            return null;
        }

        public int maxValues(int p0)
        {
            return 0;
        }

        public int stringArraySize(int p0)
        {
            return 0;
        }

        /// <summary>
        /// Opening any list type yields null, even from this object itself.
        /// </summary>
        public override PIMList openPIMList(int pimListType, int mode)
        {
            return null;
        }

        public override PIMList openPIMList(int pimListType, int mode, string name)
        {
            return null;
        }

        public override string[] supportedSerialFormats(int pimListType)
        {
            return null;
        }

        public override PIMItem[] fromSerialFormat(InputStream istr, string enc)
        {
            return null;
        }

        /// <summary>
        /// Nothing is written to the stream, so serialising an item produces no output.
        /// </summary>
        public override void toSerialFormat(PIMItem item, OutputStream os, string enc, string dataFormat)
        {
        }
    }
}
