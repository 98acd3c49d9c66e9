/*
 * Shows a yes/no alert as a task step and calls manualNext only when the user answers YES.
 */
using javax.microedition.lcdui;
using shared.valderen.util;
using pelvabex.gui;

namespace pelvabex.util
{
	public class UITaskYesNo:UITask
	{
		public string mAlertTitle;
		public string mAlertMessage;
		
		public UITaskYesNo(bool manualNext, string title, string question):base(manualNext)
		{
			this.mAlertTitle = title;
			this.mAlertMessage = question;
		}
		public virtual void  canceled()
		{
		}
		/// <summary>
		/// On the first pass, when mRunState is 0, it shows the question and returns false, leaving
		/// progress to manualNext. A null question skips the alert and calls manualNext at once.
		/// Later passes return true.
		/// </summary>
		public override bool shouldExecute(ExecutorId executorId)
		{
			if (mRunState != 0)
				return true;
			base.shouldExecute(executorId);
			// Captures the screen that is current before the alert, so the listener can restore
			// it.
			CommandListener l = new YesNoListener(GuiMaster.getDefaultDisplay().getCurrent(), this);
			if (mAlertMessage == null) {
                manualNext();
			} else {
                AlertBox.showYesNo(mAlertTitle, mAlertMessage, l);
			}
			return false;
		}
		
		public class YesNoListener:CommandListener
		{
			public virtual void  commandAction(Command c, Displayable d)
			{
				// Any command other than YES counts as a refusal and goes to canceled, which does
				// nothing unless overridden.
				if (c == AlertBox.YES)
					This_xx_UITaskYesNo_0.manualNext();
				else
					This_xx_UITaskYesNo_0.canceled();
				GuiMaster.getDefaultDisplay().setCurrent(prev);
			}
			private Displayable prev;
			private UITaskYesNo This_xx_UITaskYesNo_0;
			public YesNoListener(Displayable prev, UITaskYesNo This_xx_UITaskYesNo_0)
			{
				this.prev = prev;
				this.This_xx_UITaskYesNo_0 = This_xx_UITaskYesNo_0;
			}
		}
	}
}
