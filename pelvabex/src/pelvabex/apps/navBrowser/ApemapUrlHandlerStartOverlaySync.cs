/*
 * Handles an apemap URL named syncoverlay by starting the overlay sync, handing the sync a
 * NotifyDownloadFinishedAction that marks the URL finished when it is applied.
 */
namespace pelvabex.apps.navBrowser {
	using ReceivedUrl = shared.valderen.web.ReceivedUrl;
	using IAction0 = shared.valderen.util.IAction0;
	using Log = shared.valderen.util.Log;
	using StringHelper = shared.valderen.util.StringHelper;
	using IGui = pelvabex.apps.common.IGui;
	using Overlay = pelvabex.plugins.Overlay.Overlay;
	using RuntimeException = java.lang.RuntimeException;
	using Exception = System.Exception;
	using StringEx = System.StringEx;
	public class ApemapUrlHandlerStartOverlaySync : java.lang.ObjectJava, IReceivedUrlHandler {
		public virtual bool canHandle(ReceivedUrl receivedUrl) {
			return receivedUrl.getProtocol().Equals("apemap") && StringEx.equalsIgnoreCase(receivedUrl.getFileName(), "syncoverlay");
		}
		public virtual void handleUrl(IReceivedUrlHandlerContext context, ReceivedUrl receivedUrl, shared.valderen.util.IAction1<string> errorHandler) {
			try {
				Overlay.startSync(new NotifyDownloadFinishedAction(receivedUrl));
			} catch (Exception exc) {
				Log.logErrorNoUi("ApemapUrlHandlerEnterLicense " + exc.Message, exc);
				if (errorHandler != null) {
					errorHandler.apply("\"" + receivedUrl.getUrl() + "\" / " + System.ExceptionEx.getMessage(exc));
				}
				// If starting the sync throws, the error is reported and the URL is marked
				// finished right here, without waiting for the action.
				receivedUrl.notifyDownloadFinished();
			}
		}
		public class NotifyDownloadFinishedAction : IAction0 {
			private ReceivedUrl receivedUrl;
			public NotifyDownloadFinishedAction(ReceivedUrl receivedUrl) {
				this.receivedUrl = receivedUrl;
			}
			/// <summary>
			/// Holds the URL so the sync code can mark it finished by calling apply.
			/// </summary>
			public virtual void apply() {
				receivedUrl.notifyDownloadFinished();
			}
		}
	}
}
