using System;

namespace shared.valderen.util {
    public interface ICompareable {

        /**
        * @param o
        * @return < 0 if this is lower than the parameter-o et.c.
        */
        int compareTo(Object o);
    }
}
