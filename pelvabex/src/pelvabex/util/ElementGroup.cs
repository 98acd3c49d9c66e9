/*
 * Pairs a group key with a list of entries; the list starts empty and the constructor sets the
 * key.
 */
namespace pelvabex.util
{
    public class ElementGroup<ElementType, GroupKeyType> : java.lang.ObjectJava
        where ElementType : class
        where GroupKeyType : class
    {
        public GroupKeyType Key;
        public VectorNS<ElementType> Entries;

        private void initMembers()
        {
            Entries = new VectorNS<ElementType>();
        }

        public ElementGroup(GroupKeyType key)
        {
            initMembers();
            Key = key;
        }
    }
}
