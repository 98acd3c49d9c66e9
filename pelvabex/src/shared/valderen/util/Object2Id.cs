using java.lang;

namespace shared.valderen.util
{
	/**
	 * Maps objects to numeric ids and back, within a single process.
	 */
	public class Object2Id<T> : ObjectJava where T : class {
		public object lock2;
		public int nextId;
		public java.util.HashMap<java.lang.Integer, T> id2Object;
		public java.util.HashMap<T, java.lang.Integer> object2id;

		private void initMembers() {
			lock2 = new object();
		  nextId = 1;
		  id2Object = new java.util.HashMap<java.lang.Integer, T>();
			object2id = new java.util.HashMap<T, java.lang.Integer>();
		}
		
		public Object2Id() {
			initMembers();
		}

		/// <summary>
		/// Ids start at 1 and are never reused. Both maps hold strong references, so mapped objects
		/// stay alive as long as this mapper does.
		/// </summary>
		public virtual java.lang.Integer toId(T obj) {
			lock (lock2) {
				java.lang.Integer existing = object2id.get(obj);
				if (existing != null) {
					return existing;
				}
				int id = nextId;
				nextId++;
				id2Object.put(id, obj);
				object2id.put(obj, id);
				return id;
			}
		}
		
		/**
		 * @param id must be a valid id we created via toId()
		 * @return object which was created via toId()
		 */
		public virtual T toObj(java.lang.Integer id) {
			lock (lock2) {
				// Returns null for an id that toId did not hand out.
				return id2Object.get(id);
			}
		}
	}
}
