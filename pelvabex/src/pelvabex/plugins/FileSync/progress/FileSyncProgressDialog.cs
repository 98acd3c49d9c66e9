/*
 * Form that shows file-sync progress, with the newest entries at the top, a Back command and an
 * optional Cancel command. attachAndShow hooks it to a FileSyncProgressBuffer through a
 * FileSyncProgressHandlerForwarder set to the UI executor, so buffered and live reports reach
 * progressCurrentItem through the display's serial queue. Hiding the form detaches it from the
 * buffer again.
 */
namespace pelvabex.plugins.FileSync.progress {
	using DisplayableReference = shared.valderen.gui.DisplayableReference;
	using Executor = pelvabex.util.Executor;
	using ExecutorId = pelvabex.util.ExecutorId;
	using Log = shared.valderen.util.Log;
	using StringHelper = shared.valderen.util.StringHelper;
	using Command = javax.microedition.lcdui.Command;
	using CommandListener = javax.microedition.lcdui.CommandListener;
	using Display = javax.microedition.lcdui.Display;
	using Displayable = javax.microedition.lcdui.Displayable;
	using Form = javax.microedition.lcdui.Form;
	using FormLegacy = javax.microedition.lcdui.FormLegacy;
	using Item = javax.microedition.lcdui.Item;
	using Spacer = javax.microedition.lcdui.Spacer;
	using StringItem = javax.microedition.lcdui.StringItem;
	using GuiMaster = pelvabex.gui.GuiMaster;
	public class FileSyncProgressDialog : FormLegacy, CommandListener, IFileSyncProgressHandler {
		/// <summary>
		/// The entry that level 0 and 1 reports overwrite; it is set to null when the next report
		/// should start a new entry.
		/// </summary>
		public StringItem mText;
		public IFileSyncOperation operation;
		public FileSyncProgressBuffer buffer;
		public DisplayableReference displayableReference;
		public Command CMD_BACK = GuiMaster.BACK_CMD;
		public Command CMD_CANCEL = new Command(shared.valderen.lang.StringTable.mCancel, Command.ITEM, 2);
		public FileSyncProgressDialog(DisplayableReference displayableReference, IFileSyncOperation operation)
			: base(shared.valderen.lang.StringTable.mFileSync_Title) {
			this.displayableReference = displayableReference;
			this.displayableReference.attach(this);
			setTicker(null);
			addCommand(CMD_BACK);
			// Cancel is offered only when an operation is given and reports that it can be
			// cancelled.
			if (operation != null && operation.canCancel()) {
				addCommand(CMD_CANCEL);
			}
			setCommandListener(this);
			this.operation = operation;
		}
		public virtual void showDisplayable() {
			// Clears all items before showing, so entries from an earlier display are not kept.
			deleteAll();
			showDisplayable(null);
			GuiMaster.This.enableBackLight();
		}
		public virtual void attachAndShow(FileSyncProgressBuffer buffer, ExecutorId executorId) {
			this.buffer = buffer;
			buffer.attachTarget(new FileSyncProgressHandlerForwarder(this, ExecutorId.UI), executorId);
			showDisplayable();
		}
		public override void hideDisplayable() {
			base.hideDisplayable();
			displayableReference.clear();
			GuiMaster.This.backLightDefault();
			// Detaching the target stops further reports from reaching the hidden form.
			if (buffer != null) {
				buffer.clearTarget();
			}
		}
		public override void close() {
			displayableReference.clear();
			GuiMaster.This.backLightDefault();
			base.close();
		}
		public virtual void commandAction(Command c, Displayable d) {
			try {
				if (c == CMD_BACK) {
					hideDisplayable();
					setTicker(null);
				} else if (c == CMD_CANCEL) {
					if (operation != null) {
						operation.cancel();
					}
				}
			} catch (System.Exception exc) {
				Log.logError(exc.Message, exc);
			}
		}
		public virtual void progressCurrentItem(FileSyncProgressInfo progressInfo) {
			int level = progressInfo.getLevel();
			string item = progressInfo.getItem();
			// A level 2 report only ends the current entry when one exists; with mText null it
			// falls through to the last branch and adds an empty entry.
			if (level == 2 && mText != null) {
				mText = null;
			} else if (level == 5) {
				mText = null;
				insert(0, new StringItem(null, progressInfo.getItem()));
			} else if (level == 6) {
				mText = null;
				insert(0, new Spacer(progressInfo.getItem()));
			} else if (level == 3) {
				setTicker(null);
				mText = null;
			} else {
				// Any other level, such as 4 or 7, also creates the entry if needed, but only
				// levels 0 and 1 put text in it.
				if (mText == null) {
					mText = new StringItem(null, null);
					insert(0, mText);
				}
				if (level == 0 || level == 1) {
					mText.setText(item);
				}
			}
		}
	}
}
