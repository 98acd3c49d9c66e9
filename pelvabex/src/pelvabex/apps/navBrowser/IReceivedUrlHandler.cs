/*
 * canHandle tells whether a handler accepts a ReceivedUrl; handleUrl processes it, passing error
 * text to errorHandler.
 */
using shared.valderen.util;
using shared.valderen.web;

namespace pelvabex.apps.navBrowser {
    public interface IReceivedUrlHandler {
        bool canHandle(ReceivedUrl receivedUrl);

        void handleUrl(IReceivedUrlHandlerContext context, ReceivedUrl receivedUrl, IAction1<string> errorHandler);
    }
}
