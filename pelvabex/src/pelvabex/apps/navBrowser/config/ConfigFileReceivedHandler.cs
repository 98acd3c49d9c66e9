/*
 * Runs a .config file received as a file URL by dispatching its steps one after another to the
 * other URL handlers through the context. handleUrl resets the errors list, loads the steps and
 * starts handleNextStep. Each step's URL gets a HandleNextStepAction through setUrlProcessed, so
 * the next step is started from that callback rather than from a loop, and the one enumeration is
 * passed along the chain. Errors reported by any step are collected by CollectErrorAction, and
 * onAllStepsFinished shows either those errors or a success message.
 */
namespace pelvabex.apps.navBrowser.config {
	using ReceivedUrl = shared.valderen.web.ReceivedUrl;
	using IAction0 = shared.valderen.util.IAction0;
	using Log = shared.valderen.util.Log;
	using ObjectCheck = shared.valderen.util.ObjectCheck;
	using StringHelper = shared.valderen.util.StringHelper;
	using IGui = pelvabex.apps.common.IGui;
	using RuntimeException = java.lang.RuntimeException;
	using Exception = System.Exception;
	using StringEx = System.StringEx;
	public class ConfigFileReceivedHandler : java.lang.ObjectJava, IReceivedUrlHandler {
		public const string CONFIG_FILE_EXT = ".config";
		/// <summary>
		/// Reset on each handleUrl call, filled by CollectErrorAction and read by
		/// onAllStepsFinished.
		/// </summary>
		public shared.valderen.util.VectorNS<string> errors;
		public IGui gui;
		public ConfigFileReceivedHandler(IGui gui) {
			ObjectCheck.requireNonNull(gui, "gui must not be null!");
			this.gui = gui;
		}
		public virtual bool canHandle(ReceivedUrl receivedUrl) {
			// The extension check is case-sensitive, so a name ending in .CONFIG is not handled.
			return receivedUrl.getProtocol().Equals("file") && StringEx.endsWith(receivedUrl.getFileName(), CONFIG_FILE_EXT);
		}
		public virtual void handleUrl(IReceivedUrlHandlerContext context, ReceivedUrl receivedUrl, shared.valderen.util.IAction1<string> errorHandler) {
			string url = receivedUrl.getUrl();
			// A null URL is dropped without any report to errorHandler.
			if (url == null) {
				return;
			}
			try {
				errors = new shared.valderen.util.VectorNS<string>();
				ConfigControlData configControlData = new ConfigControlData(url);
				handleNextStep(context, configControlData.getSteps().elements(), createErrorHandler(errorHandler));
			} catch (Exception exc) {
				Log.logErrorNoUi("#config received '" + receivedUrl + "'!", exc);
			}
		}
		public virtual shared.valderen.util.IAction1<string> createErrorHandler(shared.valderen.util.IAction1<string> otherHandler) {
			return new CollectErrorAction(otherHandler, this);
		}
		public class CollectErrorAction : shared.valderen.util.IAction1<string> {
			private shared.valderen.util.IAction1<string> otherHandler;
			private ConfigFileReceivedHandler handler;
			public CollectErrorAction(shared.valderen.util.IAction1<string> otherHandler, ConfigFileReceivedHandler handler) {
				this.otherHandler = otherHandler;
				this.handler = handler;
			}
			public virtual void apply(string p1) {
				// Each error from any step is kept for the final summary and then passed on to the
				// caller's handler, if there is one.
				handler.errors.add(p1);
				if (otherHandler != null) {
					otherHandler.apply(p1);
				}
			}
		}
		public virtual void handleNextStep(IReceivedUrlHandlerContext context, java.util.Enumeration<ConfigControlDataStep> steps, shared.valderen.util.IAction1<string> errorHandler) {
			// An empty enumeration, including a config with no step0, goes straight to the
			// summary, which then reports success.
			if (!steps.hasMoreElements()) {
				onAllStepsFinished();
				return;
			}
			ConfigControlDataStep configControlDataStep = steps.nextElement();
			ReceivedUrl operationUrl = configControlDataStep.getOperationUrl();
			// The callback is attached before dispatch, so it is in place before any handler code
			// for this step runs.
			operationUrl.setUrlProcessed(
				new HandleNextStepAction(steps, errorHandler, context, this)
			);
			try {
				context.handleUrl(context, operationUrl, errorHandler);
			} catch (Exception exc) {
				// Wrapped unchecked, so it propagates to whichever caller started this step.
				throw new RuntimeException(exc);
			}
		}
		public class HandleNextStepAction : IAction0 {
			private java.util.Enumeration<ConfigControlDataStep> steps;
			private shared.valderen.util.IAction1<string> errorHandler;
			private IReceivedUrlHandlerContext context;
			private ConfigFileReceivedHandler handler;
			public HandleNextStepAction(java.util.Enumeration<ConfigControlDataStep> steps, shared.valderen.util.IAction1<string> errorHandler, IReceivedUrlHandlerContext context, ConfigFileReceivedHandler handler) {
				this.steps = steps;
				this.errorHandler = errorHandler;
				this.context = context;
				this.handler = handler;
			}
			public virtual void apply() {
				// Advances the same enumeration, so each step is taken once.
				handler.handleNextStep(context, steps, errorHandler);
			}
		}
		public virtual void onAllStepsFinished() {
			gui.resetLayerSwitchDialog();
			shared.valderen.util.VectorNS<string> errorsLoc = errors;
			if (errorsLoc != null && errorsLoc.size() > 0) {
				// Any collected error makes the whole run count as failed, and all messages are
				// joined one per line under the heading.
				Log.logError("Configuration fehlgeschlagen!" + "\n\n" + StringHelper.join(errorsLoc.toArray<string>(new string[errorsLoc.size()]), "\n"));
			} else {
				showFinished("Configuration erfolgreich durchgeführt!");
			}
		}
		public virtual void showFinished(string message) {
			pelvabex.gui.AlertBox.showInfo("Info", message);
		}
	}
}
