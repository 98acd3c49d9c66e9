/*
 * Pairs a string and an index with optional property type info and a storage reference. The
 * type-info constructor passes a null string and index -1, while entries built from a string and
 * index keep mTypeInfo null.
 */
namespace pelvabex.util.property
{

    using StringAndIndex = shared.valderen.util.StringAndIndex;
    using PropertyTypeInfo = shared.valderen.util.PropertyTypeInfo;

    public class PropertyEntry : StringAndIndex
    {
        public PropertyTypeInfo mTypeInfo;

        public IPropertyStorage mStorage;

        private void initMembers()
        {
            mTypeInfo = null;
        }

        public PropertyEntry(string str, int idx) : base(str, idx)
        {
            initMembers();
        }

        public PropertyEntry(PropertyTypeInfo property_type_info) : base(null, -1)
        {
            initMembers();
            mTypeInfo = property_type_info;
        }
    }
}
