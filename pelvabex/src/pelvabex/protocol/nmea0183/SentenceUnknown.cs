/*
 * Stores up to twenty string fields of a sentence by position and prints them after a fixed
 * placeholder type name. The element count tracks the highest index set, so slots never filled
 * below it stay null and print as empty text.
 */
using shared.valderen.util;

namespace pelvabex.protocol.nmea0183
{
    public class SentenceUnknown : java.lang.ObjectJava, ISentence
    {
        public const int MaxElements = 20;

        public string[] mElements;
        public int mElementCount;

        public SentenceUnknown()
        {
            initMembers();
        }
        private void initMembers()
        {
            this.mElements = new string[20];
            this.mElementCount = 0;
        }

        public virtual string getTypeName() 
        {
            return "?????";
        }

        public override string ToString() 
        {
            string s = getTypeName() + " ";
            for (int i = 0; i < getValueCount(); i++) 
            {
                s = s + " " + getValue(i);
            }
            return s;
        }

        public virtual bool setValue(int nr, string value) 
        {
            // A null or empty value is rejected without changing the count, so that field's slot
            // stays null.
            if (null == value || value.Length == 0)
                return false;
            if (nr >= this.mElements.Length) 
            {
                Log.logErrorNoUi("setValue(" + nr + ") exceeded MaxElements: " + MaxElements);
			    return false;
            }
            // Setting index 5 first makes the count 6, leaving slots 0 to 4 null.
            if (nr >= this.mElementCount)
                this.mElementCount = nr + 1;
            this.mElements[nr] = value;
            return true;
        }

        public virtual int getValueCount() 
        {
            return this.mElementCount;
        }

        public virtual string getValue(int nr) 
        {
            // An index at or past the count but below 20 returns null rather than throwing.
            if (nr >= this.mElements.Length) 
            {
                throw new java.lang.RuntimeException("getValue(" + nr + ") exceeded MaxElements: " + MaxElements);
            }
            return this.mElements[nr];
        }
    }
}
