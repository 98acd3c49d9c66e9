using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace java.util {
	/// <summary>
	/// Classe raccocrte sur une liste.
	/// <p>Les éléments peuvent être ajoutés ou supprimés facilement. Si un item est ajouté dans la liste, les autres sont décalés à la fin de
	/// la liste, idem si c'est supprimé ceux de la fin remontent vers le début.</p>
	/// <p>Les éléments peuvent être parcouru par un <see cref="Enumeration"/> ou par un <see cref="Iterator"/> (java 5).</p>
	/// </summary>
	public class Vector<ElemType> : java.lang.ObjectJava, System.Collections.ICollection {
		/// <summary>
		/// Recupère la lsite interne est la retourne sous la forme d'une liste (List)
		/// </summary>
		public System.Collections.Generic.List<T> toList<T>() {
			// OfType skips elements that are not T, including nulls, so the returned list can be
			// shorter than size().
			return internalList.OfType<T>().ToList();
		}

		/// <summary>
		/// Enumerates the live ArrayList, so adding or removing elements during enumeration makes
		/// the enumerator throw.
		/// </summary>
		public IEnumerator GetEnumerator() {
			return internalList.GetEnumerator();
		}

		/// <summary>
		/// Elements are stored as object, and typed getters cast them back to ElemType when read.
		/// </summary>
		private System.Collections.ArrayList internalList = new System.Collections.ArrayList();

		public Vector() { }
		/// <summary>
		/// Capacity arguments are accepted so existing calls still compile, and they are ignored.
		/// </summary>
		public Vector(int initialCapacity) { }
		public Vector(int initialCapacity, int capacityIncrement) { }

		public void sort(IComparer comparer) {
			internalList.Sort(comparer);
		}

		/// <summary>
		/// Renvoi l'élément de la position indiqué.
		/// </summary>
		/// <param name="index">La position de l'element</param>
		/// <returns>Retourne la valeur de l'element</returns>
		/// <exception cref="System.IndexOutOfRangeException"/>
		public virtual ElemType elementAt(int index) {
			// An index outside 0..size()-1 makes ArrayList throw ArgumentOutOfRangeException.
			return (ElemType)internalList[index];
		}
		/// <summary>
		/// Ajoute l'element a la fin de la liste.
		/// </summary>
		public virtual bool add(ElemType obj) {
			internalList.Add(obj);
            return true;
		}
		/// <summary>
		/// Ajoute l'element a la position indiqué. Toutes les valeurs suivantes sont décalé vers la fin.
		/// </summary>
		/// <param name="index">Position ou il faut ajouter l'élément</param>
		/// <param name="obj">La valeur a ajouter</param>
		public virtual void add(int index, ElemType obj) {
			// index may equal size(), which appends; any larger index throws.
			internalList.Insert(index, obj);
		}
		/// <summary>
		/// Ajoute toutes les valeurs indiqué dans la liste a la fin de la liste.
		/// </summary>
		public virtual void addAll(ICollection en) {
			// Elements are appended in the collection's enumeration order, and a null collection
			// throws.
			internalList.AddRange(en);
		}
		/// <summary>
		/// Retourne la position de la premiere valeur qui correspond à obj.
		/// </summary>
		public virtual int indexOf(ElemType obj) {
			return internalList.IndexOf(obj);
		}
		/// <summary>
		/// Retourne la position de la premiere valeur qui correspond aprés la position indiqué.
		/// </summary>
		public virtual int indexOf(ElemType obj, int startIndex) {
			// The search runs from startIndex to the end of the list.
			return internalList.IndexOf(obj, startIndex);
		}
		/// <summary>
		/// Suprime toutes les éléments de la liste.
		/// </summary>
		public virtual void clear() {
			internalList.Clear();
		}
		/// <summary>
		/// Determine s'il existe une valeur equivalent dans la liste.
		/// </summary>
		public virtual bool contains(ElemType obj) {
			return internalList.Contains(obj);
		}
		/// <summary>
		/// Retourne la position du dernier element correspondant à l'object spécifié
		/// </summary>
		/// <returns>-1 si cet object n'est pas trouvé</returns>
		public virtual int lastIndexOf(ElemType obj) {
			return internalList.LastIndexOf(obj);
		}
		/// <summary>
		/// Retourne la position du dernier element correspondant à l'object spécifié, avant la position indiqué.
		/// </summary>
		/// <returns>-1 si cet object n'est pas trouvé</returns>
		public virtual int lastIndexOf(ElemType obj, int startIndex) {
			// The search runs backwards from startIndex toward position 0.
			return internalList.LastIndexOf(obj, startIndex);
		}
		/// <summary>
		/// Retoune le nombre d'object de la liste
		/// </summary>
		public virtual int size() {
			return internalList.Count;
		}

		/// <summary>
		/// Transforme la liste en un tableau de valeur.
		/// </summary>
		public virtual object[] toArray() {
			return internalList.ToArray();
		}
		/// <summary>
		/// Transforme la liste en un tableau de valeur.
		/// </summary>
		public virtual object[] toArray(ElemType[] array) {
			// The array argument is not used, and the result is a new object array.
			return internalList.ToArray();
		}

		/// <summary>
		/// Ajoute l'element a la fin de la liste.
		/// </summary>
		public virtual void addElement(ElemType obj) {
			internalList.Add(obj);
		}
		/// <summary>
		/// Retire la premiere occurence de cet element
		/// </summary>
		public virtual bool remove(ElemType obj) {
			internalList.Remove(obj);
            return true;
		}
		/// <summary>
		/// Retire l'élément de la position indiqué. Toutes les autres valeurs seront décalé vers le début;
		/// </summary>
		public virtual ElemType remove(int index) {
			// The element is read before RemoveAt because removal shifts the next element into
			// this index.
			object obj = internalList[index];
			internalList.RemoveAt(index);
			return (ElemType)obj;
		}
		/// <summary>
		/// Retourne une Enumeration des éléments contenu dans la liste.
		/// </summary>
		public virtual Enumeration<ElemType> elements() {
			// The enumeration wraps the live list enumerator, so the vector must not change while
			// it is used.
			return new Enumerator2Enumeration<ElemType>(internalList.GetEnumerator());
		}
		/// <summary>
		/// Retourne True si la liste ne contient aucun élément.
		/// </summary>
		public virtual bool isEmpty() {
			return internalList.Count == 0;
		}
		/// <summary>
		/// Met à jour la valeur de l'élément indiqué par la nouvelle valeur.
		/// </summary>
		public virtual ElemType set(int index, ElemType obj) {
			internalList[index] = obj;
			return obj;
		}
		public virtual int capacity() {
			// This follows ArrayList's own growth, not the values passed to the constructors.
			return internalList.Capacity;
		}

		public virtual void copyInto(object[] objs) {
			// objs needs at least size() slots, and any extra slots are left unchanged.
			for (int l = this.size(), i = 0; i < l; i++) {
				objs[i] = elementAt(i);
			}
		}
		public virtual void ensureCapacity(int minCapacity) {
		}
		public virtual object firstElement() {
			// Throws on an empty list, so check isEmpty() first.
			return internalList[0];
		}
		public virtual void insertElementAt(object obj, int index) {
			internalList.Insert(index, obj);
		}

		public virtual object lastElement() {
			// On an empty list Count - 1 is -1, which throws.
			return internalList[internalList.Count - 1];
		}
		public virtual void removeAllElements() {
			internalList.Clear();
		}
		public virtual bool removeElement(object obj) {
			internalList.Remove(obj);
            return true;
		}
		public virtual void removeElementAt(int index) {
			internalList.RemoveAt(index);
		}
		protected virtual void removeRange(int start, int cnt) {
			// cnt is a count, not an end index: removeRange(2, 3) removes positions 2, 3 and 4.
			internalList.RemoveRange(start, cnt);
		}
		public virtual void setElementAt(object obj, int index) {
			internalList[index] = obj;
		}
		public virtual void setSize(int newSize) {
		}

		public void CopyTo(Array array, int index) {
			internalList.CopyTo(array, index);
		}

		public int Count {
			get { return internalList.Count; }
		}

		public bool IsSynchronized {
			get { return internalList.IsSynchronized; }
		}

		public object SyncRoot {
			get { return internalList.SyncRoot; }
		}
	}

	/// <summary>
	/// Non-generic form whose elements are Object.
	/// </summary>
	public class Vector : Vector<Object> { }
}
