/*
 * Defines two shared gender instances with an index and a fixed English name, maps stored indexes
 * back to them and lists both for selection.
 */
using shared.valderen.langjava;
using shared.valderen.util;
using CollectionHelper = pelvabex.util.CollectionHelper;

namespace shared.valderen.calories.config
{
    public class Gender : java.lang.ObjectJava
    {
        
        public static Gender MALE = new Gender(0, "Male");
        
        public static Gender FEMALE = new Gender(1, "Female");

        public int index;
        public string name;

        internal Gender(int index, string name)
        {
            this.index = index;
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }

        /// <summary>
        /// Only index 1 yields FEMALE; every other value, including negative or out-of-range ones
        /// such as 7, yields MALE.
        /// </summary>
        public static Gender fromIndex(int value)
        {
            if (FEMALE.index == value)
            {
                return FEMALE;
            }
            return MALE;
        }

        public static string[] getAllNames()
        {
            return CollectionHelper.toStringArray(getAll());
        }

        public static Gender[] getAll()
        {
            // The order matches the indexes: MALE at position 0, FEMALE at 1.
            return new Gender[]{ MALE, FEMALE};
        }

        public virtual int getIndex()
        {
            return index;
        }
    }
}
