using System;

namespace shared.valderen.util {
    /// <summary>
    /// Compares two objects and returns an int that orders them.
    /// </summary>
    public interface IComparator {

        int compare(Object o1, Object o2);
    }
}
