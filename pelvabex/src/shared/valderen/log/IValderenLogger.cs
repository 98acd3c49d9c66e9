/*
 * Logging contract covering errors with an exception, an error variant named NoUi, and plain info
 * text.
 */
using System;
using java.lang;
using java.io;

namespace shared.valderen.log {

    public interface IValderenLogger {

        void logErrorNoUi(string msg, System.Exception err);

        void logError(string msg, System.Exception err);

        void logInfo(string msg);
    }
}
