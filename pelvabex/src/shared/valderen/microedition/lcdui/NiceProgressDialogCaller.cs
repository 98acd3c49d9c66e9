/*
 * Drives a progress dialog by wrapping each request in a small Runnable and queuing it with
 * Display.callSerially. The dialog is therefore created, shown, hidden and updated on the UI
 * thread, in the order the requests were queued. The niceProgressDialog field is shared state:
 * CreateDialog assigns it when it runs, and ShowOrHideDialog reads it when it runs. Queue the
 * create request first, because a show or hide that runs while the field is still null does
 * nothing.
 */
using javax.microedition.lcdui;
using valderen.microedition.lcdui;

namespace shared.valderen.microedition.lcdui
{

    public class NiceProgressDialogCaller : java.lang.ObjectJava
    {
        public INiceProgressDialog niceProgressDialog;

        public NiceProgressDialogCaller(INiceProgressDialog niceProgressDialog)
        {
            this.niceProgressDialog = niceProgressDialog;
        }

        /// <summary>
        /// With this constructor the dialog field stays null until the runnable queued by
        /// createProgressDialogUi has run.
        /// </summary>
        public NiceProgressDialogCaller()
        {
        }

        public virtual void createProgressDialogUi(string title, string fileName, string unit)
        {
            runOnUi(new NiceProgressDialogCaller.CreateDialog(unit, title, fileName, this));
        }

        public virtual void showProgress(bool show)
        {
            runOnUi(new NiceProgressDialogCaller.ShowOrHideDialog(show, this));
        }

        public virtual void setProgress(int progress, int maxValue)
        {
            // The dialog is read here, on the calling thread, not when the runnable runs. Progress
            // is therefore applied only once the created dialog has already been stored in the
            // field; before that the update carries null and is skipped.
            INiceProgressDialog dialog = niceProgressDialog;
            runOnUi(new NiceProgressDialogCaller.SetDialogProgress(progress, dialog, maxValue));
        }

        /// <summary>
        /// callSerially returns at once, so the work happens later on the UI thread and the caller
        /// does not wait for it.
        /// </summary>
        public virtual void runOnUi(java.lang.Runnable runnable)
        {
            Display.getDisplay(null).callSerially(runnable);
        }

        /// <summary>
        /// Runs on the UI thread from CreateDialog. It builds the dialog with false as the last
        /// constructor argument and sets the unit through the interface before returning it.
        /// </summary>
        public virtual INiceProgressDialog createProgressDialog(string title, string fileName, string unit)
        {
            NiceProgressDialogCaller.NiceProgressDialog__1 dialog = new NiceProgressDialogCaller.NiceProgressDialog__1(title, fileName, false);
            ((INiceProgressDialog)dialog).setUnit(unit);
            return dialog;
        }

        /// <summary>
        /// Captures the arguments and the owning caller so that run can store the new dialog in the
        /// caller's field.
        /// </summary>
        public class CreateDialog : java.lang.Runnable
        {
            private string unit;
            private string title;
            private string fileName;
            private NiceProgressDialogCaller This_xx_NiceProgressDialogCaller_0;

            public CreateDialog(string unit, string title, string fileName, NiceProgressDialogCaller This_xx_NiceProgressDialogCaller_0)
            {
                this.unit = unit;
                this.title = title;
                this.fileName = fileName;
                this.This_xx_NiceProgressDialogCaller_0 = This_xx_NiceProgressDialogCaller_0;
            }

            public virtual void run()
            {
                This_xx_NiceProgressDialogCaller_0.niceProgressDialog = This_xx_NiceProgressDialogCaller_0.createProgressDialog(title, fileName, unit);
            }
        }

        public class ShowOrHideDialog : java.lang.Runnable
        {
            private bool show;
            private NiceProgressDialogCaller This_xx_NiceProgressDialogCaller_0;

            public ShowOrHideDialog(bool show, NiceProgressDialogCaller This_xx_NiceProgressDialogCaller_0)
            {
                this.show = show;
                this.This_xx_NiceProgressDialogCaller_0 = This_xx_NiceProgressDialogCaller_0;
            }

            /// <summary>
            /// Reads the shared field at run time, so it acts on whatever dialog an earlier
            /// CreateDialog stored there.
            /// </summary>
            public virtual void run()
            {
                if (This_xx_NiceProgressDialogCaller_0.niceProgressDialog != null)
                {
                    if (show)
                    {
                        This_xx_NiceProgressDialogCaller_0.niceProgressDialog.showDisplayable();
                    }
                    else
                    {
                        This_xx_NiceProgressDialogCaller_0.niceProgressDialog.hideDisplayable();
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the dialog reference captured when setProgress was called, rather than reading the
        /// caller's field when it runs.
        /// </summary>
        public class SetDialogProgress : java.lang.Runnable
        {
            private int progress;
            private INiceProgressDialog dialog;
            private int maxValue;

            public SetDialogProgress(int progress, INiceProgressDialog dialog, int maxValue)
            {
                this.progress = progress;
                this.dialog = dialog;
                this.maxValue = maxValue;
            }

            public virtual void run()
            {
                if (dialog != null)
                {
                    dialog.setProgress(progress, maxValue);
                }
            }
        }
        
        /// <summary>
        /// Concrete subclass that only forwards its three arguments to the base dialog constructor.
        /// </summary>
        public class NiceProgressDialog__1 : global::valderen.microedition.lcdui.NiceProgressDialog
        {
            public NiceProgressDialog__1(string p0, string p1, bool p2) : base(p0, p1, p2)
            {
            }
        }
    }
}
