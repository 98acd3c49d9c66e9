using System;
using shared.valderen.util;

namespace pelvabex.util
{
    public class ParameterHash : MyHashtable
    {
        public ParameterHash()
        {            
        }

        #region Constructors
        
        /// <summary>
        /// A null string leaves the table empty.
        /// </summary>
        public ParameterHash(System.String params2)
        {
            fromString(params2);
        }

        /// <summary>
        /// Pairs divided by the given separator instead of ';', e.g. "x=80,4=40" with ','.
        /// </summary>
        public ParameterHash(System.String params2, char separator)
        {
            fromString(params2 == null ? null : params2.Replace(separator, ';'));
        }
        #endregion
        #region Main methods

        /// <summary>
        /// Puts all pairs of other into this one; other's values win.
        /// </summary>
        public virtual void add(ParameterHash other)
        {
            java.util.Enumeration<object> keys = other.keys();
            while (keys.hasMoreElements())
            {
                object key = keys.nextElement();
                put(key, other.get(key));
            }
        }
        
        /// <summary>
        /// Creates a hash from the supplies string, the string is of the 
        /// form param1=value1;param2=value2;param3=value3;...paramn=valuen
        /// </summary>
        /// <param name="str">The parameter string to create the hash from</param>
        public virtual void  fromString(System.String str)
        {
            fillHashFromString(getHash(), str);
        }

        /// <summary>
        /// Produce a cocktail of strings, it can always be serialized from this format.
        /// The String that is created is of the form paramname1=paramvalue1;paramname2=paramvalue2 
        /// etc.
        /// </summary>
        /// <returns>
        /// The string created from the hash
        /// </returns>
        public override System.String ToString()
        {
            return createStringFromHash(getHash());
        }

        /// <summary>
        /// A null table or string leaves the table untouched. Otherwise the table is cleared first,
        /// so parsing replaces the previous content instead of merging.
        /// </summary>
        public static void fillHashFromString(java.util.Hashtable ht, System.String str)
        {
            if (ht == null || str == null)
                return;

            ht.clear();
            
            // 59 and 61 are the character codes of ';' and '='.
            System.String[] ar = StringHelper.split(str, 59);
            for (int i = 0; i < ar.Length; i++)
            {
                System.String tmp = ar[i];
                System.String[] st = StringHelper.split2(tmp, 61);
                if (st.Length > 0)
                {
                    // A part without a value is stored with an empty string. A repeated key keeps
                    // its last value, because put replaces.
                    if (st.Length < 2)
                    {
                        ht.put(st[0], "");
                    }
                    else
                    {
                        ht.put(st[0], st[1]);
                    }
                }
            }
        }

        /// <summary>
        /// Pairs follow the hash's key order, not insertion order, and each ends with ';', e.g.
        /// "a=1;b=2;". Values must be strings, and keys or values containing ';' or '=' do not
        /// survive a round trip.
        /// </summary>
        public static System.String createStringFromHash(java.util.Hashtable ht)
        {
            java.util.Enumeration<object> keys = ht.keys();
            java.lang.StringBuffer sb = new java.lang.StringBuffer();
            while (keys.hasMoreElements())
            {
                System.String name = (System.String) keys.nextElement();
                sb.append(name);
                sb.append("=");
                sb.append((System.String) ht.@get(name));
                sb.append(";");
            }
            return sb.ToString();
        }
        #endregion
    }
}
