/*
 * A contact list and PIM entry point with no backing store: every method does nothing or returns
 * null, false or 0. Callers get no contacts, lists, categories or fields, and must check for null
 * before using any returned object or array.
 */
using java.io;
using java.lang;
using java.util;
using javax.microedition.pim;

namespace javax.microedition.pim
{
    public class ContactListDummy : PIM, ContactList, PIMList
    {
        /// <summary>
        /// Returns null rather than a new contact, so code that fills in the result directly will
        /// throw.
        /// </summary>
        public Contact createContact()
        {
            return null;
        }

        public Contact importContact(Contact contact)
        {
            return null;
        }

        public void removeContact(Contact contact)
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
        /// All three items overloads return null, not an empty enumeration, so looping over the
        /// result without a null check throws.
        /// </summary>
        public Enumeration<object> items(PIMItem matchingItem)
        {
            return null;
        }

        public Enumeration<object> items(string matchingValue)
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

        public int maxCategories()
        {
            return 0;
        }

        public java.util.Enumeration itemsByCategory(string category)
        {
            return null;
        }

        /// <summary>
        /// False for every name, even one just passed to addCategory, because addCategory stores
        /// nothing.
        /// </summary>
        public bool isCategory(string category)
        {
            return false;
        }

        public void addCategory(string category)
        {
        }

        public void deleteCategory(string category, bool deleteUnassignedItems)
        {
        }

        public void renameCategory(string currentCategory, string newCategory)
        {
        }

        /// <summary>
        /// Every field reports unsupported, matching getSupportedFields returning null instead of
        /// an empty array.
        /// </summary>
        public bool isSupportedField(int field)
        {
            return false;
        }

        public int[] getSupportedFields()
        {
            return null;
        }

        public bool isSupportedAttribute(int field, int attribute)
        {
            return false;
        }

        public int[] getSupportedAttributes(int field)
        {
            return null;
        }

        public bool isSupportedArrayElement(int stringArrayField, int arrayElement)
        {
            return false;
        }

        public int[] getSupportedArrayElements(int stringArrayField)
        {
            return null;
        }

        /// <summary>
        /// Returns 0 for every field, whatever its number.
        /// </summary>
        public int getFieldDataType(int field)
        {
            return 0;
        }

        public string getFieldLabel(int field)
        {
            return null;
        }

        public string getAttributeLabel(int attribute)
        {
            return null;
        }

        public string getArrayElementLabel(int stringArrayField, int arrayElement)
        {
            return null;
        }

        public int maxValues(int field)
        {
            return 0;
        }

        public int stringArraySize(int stringArrayField)
        {
            return 0;
        }

        /// <summary>
        /// Both openPIMList overloads return null for every list type and mode, so no list can be
        /// opened from here, not even this one.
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

        /// <summary>
        /// Nothing is read from the stream, and the result is null, not an empty array.
        /// </summary>
        public override PIMItem[] fromSerialFormat(InputStream istr, string enc)
        {
            return null;
        }

        /// <summary>
        /// Writes nothing to the output stream.
        /// </summary>
        public override void toSerialFormat(PIMItem item, OutputStream os, string enc, string dataFormat)
        {
        }
    }
}
