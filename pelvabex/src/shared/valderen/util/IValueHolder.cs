/*
 * Declares a string holder with paired getValue and setValue accessors.
 */
using System;

namespace shared.valderen.util
{
    public interface IValueHolder
    {
        String getValue();

        void setValue(String value);

    }
}
