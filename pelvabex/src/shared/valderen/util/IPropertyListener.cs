/*
 * Notified with the name of a property that changed.
 */
using System;

namespace shared.valderen.util {

    public interface IPropertyListener {

        void propertyChanged(String name);
    }
}
