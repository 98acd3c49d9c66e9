/*
 * Runs the given action at once, during construction.
 */
using System;

namespace System {
    public class StaticInitCaller {
        public StaticInitCaller(Action action) {
            action();
        }
    }
}
