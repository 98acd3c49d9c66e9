/*
 * Completion callback that carries a context object, a success flag and extra info.
 */
using System;
using java.lang;


namespace shared.valderen.services {

    public interface IAsyncResult {

       void callFinished(object context, bool success, object info);
    }
}
