/*
 * Pairs a grouping key with a list of the elements filed under it; the list is created empty in
 * the constructor, so Entries is set right after construction.
 */
using java.lang;
using java.util;
using shared.valderen.util;
using shared.valderen.util;

namespace shared.valderen.util {
     public class ElementGroup<ElementType,GroupKeyType>:java.lang.ObjectJava where ElementType : class where GroupKeyType : class {

         public GroupKeyType Key;
         public VectorNS<ElementType> Entries;

         private void initMembers() {
             Entries = new VectorNS<ElementType>();
         }
         public ElementGroup(GroupKeyType key) : base() {
             initMembers();
             Key = key;
         }
     }
}
