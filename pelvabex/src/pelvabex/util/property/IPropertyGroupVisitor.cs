/*
 * Declares a visitor callback receiving a subcategory and its properties.
 */
using shared.valderen.util;

namespace pelvabex.util.property
{
    public interface IPropertyGroupVisitor
    {
        void visitGroup(PropertySubCategory category, VectorNS<PropertyEntry> properties);
    }
}
