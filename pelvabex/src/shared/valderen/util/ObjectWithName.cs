/*
 * Pairs a name, which the constructor rejects when null, with an object that may be null; both are
 * public fields and are also returned by getters.
 */
using java.lang;

namespace shared.valderen.util
{
	public class ObjectWithName<TObject> : ObjectJava where TObject : class {
		public string name;
		public TObject object2;
		public ObjectWithName(string name, TObject object2) {
			if (name == null) {
				throw new java.lang.NullPointerException("name must not be null!");
			}
			this.name = name;
			this.object2 = object2;
		}
		
		public virtual string getName() {
			return name;
		}
		
		public virtual TObject getObject() {
			return object2;
		}
	}
}
