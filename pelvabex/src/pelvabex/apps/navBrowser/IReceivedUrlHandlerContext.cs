/*
 * Declares the same handleUrl signature as IReceivedUrlHandler, including the context argument.
 */
using shared.valderen.util;
using shared.valderen.web;

namespace pelvabex.apps.navBrowser {
    public interface IReceivedUrlHandlerContext {
        void handleUrl(IReceivedUrlHandlerContext context, ReceivedUrl receivedUrl, IAction1<string> errorHandler);
    }
}
