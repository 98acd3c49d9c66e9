/*
 * Shows the application's dialogs, toasts, choice forms, progress screens and lists, and opens
 * URLs or navigation. The static methods pick from the shared Command instances and pass them,
 * with a listener, to the alert manager or to MIDP screens. The nested listeners compare the
 * chosen command with those instances by reference, so callers must use these same objects. Form,
 * progress and list screens are built inside runnables queued with GuiMaster.callSerially, so they
 * appear later on the UI thread. Progress work shares one AlertInfo between the queued form, the
 * cancel listener and AlertProgressListener, which polls its cancel flag.
 */
using System;
using javax.microedition.lcdui;
using valderen.microedition.lcdui;
using valderen.platform;
using shared.valderen.gui;
using shared.valderen.io;
using shared.valderen.lang;
using shared.valderen.services;
using shared.valderen.util;
using shared.valderen.microedition.lcdui;
using shared.valderen.location;
using pelvabex.apps.common;
using pelvabex.apps.navBrowser;
using pelvabex.util;
using java.lang;
using java;
using pelvabex.io;

namespace pelvabex.gui
{
    public class AlertBox : ObjectJava {

        /// <summary>
        /// Shared command objects. The third argument is the MIDP priority, where a lower value
        /// means more important. The listeners below test identity against these fields, so
        /// assigning a new object to one breaks their matching.
        /// </summary>
        public static Command NO = new Command(StringTable.mNo, Command.CANCEL, 2);
        public static Command YES = new Command(StringTable.mYes, Command.OK, 1);
        public static Command HELP = new Command(StringTable.mHelp, Command.ITEM, 4);
        public static Command EXIT = new Command(StringTable.mExit, Command.EXIT, 3);
        public static Command CANCEL = new Command(StringTable.mCancel, Command.ITEM, 3);
        public static Command CONTINUING = new Command(StringTable.mContinue, Command.OK, 1);
        public static Command OK = new Command(StringTable.mOk, Command.OK, 1);
        public static Command LATER = new Command(StringTable.mLater, Command.SCREEN, 5);
        public static Command NOT_SHOW_ANYMORE = new Command(StringTable.mNotShow, Command.SCREEN, 5);

        /**
         * Zeigt eine Meldung 
         * @param msg Meldung
         */
        public static  void  logErrorAndExit(string msg, Exception e) {
            // Logs without any UI first. It then shows an OK/EXIT dialog whose text joins msg, the
            // exception message and the platform call stack. Choosing EXIT ends the application
            // with store false.
            Log.logErrorNoUi(msg, e);
            showInfoExit(StringTable.mError , msg + " "+ ExceptionEx.getMessage(e)+"\n"+  Platform.Instance.getCallStack(e));
        }

        /**
         * Zeigt eine Meldung 
         * @param msg Meldung
         */
        public static  void  showInfo(string info, string msg) {
            // Shows the "ape.svg" POI icon and a single OK command. No listener is passed, so OK
            // does nothing beyond what the alert manager does.
            AlertManager.getInstance().showAlert(info, msg,
                Icons.getIcon(Icons.mIconStyleSet.PoiStyle, IconState.Default, "ape.svg"),
                new Command[] { OK }, null);

        }

        /**
         * Zeigt eine Meldung 
         * @param msg Meldung
         */
        public static  void  showInfoOk(string info, string msg, string url, Image icon) {
            // Like showInfo, but also hands a URL and an extra image to the alert manager, which
            // decides how they are used.
            AlertManager.getInstance().showAlert(info, msg, url,
                Icons.getIcon(Icons.mIconStyleSet.PoiStyle, IconState.Default, "ape.svg"),
                icon, new Command[] { OK }, null);
        }

        /**
         * Zeigt eine Meldung 
         * @param msg Meldung
         */
        public static  void  showInfoNoTimeout(string info, string msg) {
                showInfo(info, msg);
        }

        public static  void  showInfoWithLinkToUrlAndNoShowOption(string title, string msg,
                                                           string urlButtonTitle, string url) {
            // The title doubles as the property key for the do-not-show flag. If reading it
            // throws, show stays true and the dialog still appears.
            bool show = true;
            try {
                show = PropertyManagerMe.getInstance().getPropertyBool(title, true);
            } catch (Exception e) {
            }
            if (show) {
                // A new command is made on each call, with priority 99. The listener keeps this
                // exact instance and matches it by reference.
                Command urlCommand = new Command(urlButtonTitle, Command.OK, 99);
                AlertManager.getInstance().showAlert(title, msg,
                    null,
                    new Command[] { urlCommand, NOT_SHOW_ANYMORE, OK },
                    new UrlOrNoShowCommandListener(url, urlCommand, title));
            }
        }

        public static  void  showInfoWithLinkToUrl(string title, string msg,
                                            string urlButtonTitle, string url) {
            Command urlCommand = new Command(urlButtonTitle, Command.OK, 99);
            // The same as the method above without the opt-out: only the URL command triggers an
            // action.
            AlertManager.getInstance().showAlert(title, msg,
                null,
                new Command[] { OK, urlCommand },
                new UrlCommandListener(url, urlCommand));
        }

        public static  void  showInfo2(string info, string msg) {
           showInfo2(info, msg, false);
        }

        public static  void  showInfo2(string info, string msg, bool verylongDuration) {
            // Does nothing when there is no default display. Otherwise the toast is queued onto
            // the UI thread.
            if (GuiMaster.getDefaultDisplay() != null) {
                GuiMaster.callSerially(new ShowToastRunnable(info, msg, verylongDuration));
            }
        }
        
        /**
         * Zeigt eine Meldung 
         * @param title Titel
         * @param msg Meldung
         */
        public static  void  showInfoOk(string title, string msg) {
            showInfo(title, msg);
        }

        public static  void  showInfo2(string info, string msg, int timeout) {
            
            showInfo(info, msg);
        }

        /**
         * Zeigt eine Meldung und beendet die Application
         * @param title Titel
         * @param msg Meldung
         */
        public static  void  showInfoExit(string info, string msg) {
            showInfoExit(info, msg, false);
        }

        /**
         * Zeigt eine Meldung und beendet die Application
         * @param title Titel
         * @param msg Meldung
         */
        public static  void  showInfoExit(string info, string msg, bool store) {
            showInfoExitInternal(info, msg, store, true);
        }

        public static  void  showInfoExitInternal(string info, string msg, bool store,
                                            bool addexit) {
       
            // EXIT ends the application through ExitCommandListener, passing store on. OK leaves
            // the application running.
            AlertManager.getInstance().showAlert(info, msg,
                null,
                new Command[] { OK, EXIT },
                new ExitCommandListener(store));
        }

     public static  void  showOK(string info, string msg, CommandListener l) {
         AlertManager.getInstance().showAlert(info, msg, null, new Command[] { OK }, l);
     }

     public static  void  showYesNo(string info, string msg, CommandListener l) {
         // The listener receives either YES or NO. Compare the command with these fields to tell
         // them apart.
         AlertManager.getInstance().showAlert(info, msg,
                 Icons.getIcon(Icons.mIconStyleSet.PoiStyle, IconState.Default, "ape.svg"),
                 new Command[] { YES, NO }, l);
     }

     public static  void  showYesNo_AndExecuteIfYes(string info, string msg, Runnable yesRunnable) {
         // yesRunnable runs only when YES is chosen. NO triggers no action.
         showYesNo(info, msg, new YesCommandListener(yesRunnable));
     }

        public static  void  showXxx(string info, string msg,
                                                Command[] cmds, CommandListener l) {
            // Unlike the other dialogs, this builds a plain MIDP Alert on the calling thread
            // instead of using the alert manager or callSerially.
            if (GuiMaster.getDefaultDisplay() != null) {
            Alert al = new Alert(info, msg, null,
                AlertType.CONFIRMATION );
            for (int i = 0; i < cmds.Length; i++) {
                al.addCommand(cmds[i]);
            }
            if (l != null) {
                al.setCommandListener(l);
            }
            al.setTimeout(0);
            // The two-argument setCurrent shows the alert and, once it is dismissed, returns to
            // the screen that was current before.
            GuiMaster.getDefaultDisplay().setCurrent(al,
                    GuiMaster.getDefaultDisplay().getCurrent());
            }
        }


        public static  void  showChoice(string title, Item[] items, Image img,
                                               CommandListener cl, ItemStateListener il,
                                               Command[] cmd) {
            
        
            // Returns at once; the form is built later on the UI thread.
            GuiMaster.callSerially(new ShowChoiceRunnable(cl, il, items, img, cmd, title));
        }

        public static  void  showProgress(string title, string ticker, AlertInfo info) {
            // Default cancel handling: any command on the progress form sets info.mIsCancel, which
            // the worker has to poll.
            showProgress(title, ticker, new CancelProgressCommandListener(info), info);
        }

        public static  void  showProgress(string title, string ticker,
                                                     CommandListener cl, AlertInfo info) {
            GuiMaster.callSerially(new ShowProgressRunnable(cl, info, title, ticker));
        }

        public static  void  showList(string title, VectorNS<string> items,
                                           CommandListener l, Image img) {
           GuiMaster.callSerially(new ShowListRunnable(l, img, items, title));
        }
        
        public static void showIntent(string url){
            try {
                // Failures are only logged, so callers get no error.
                Application.getInstance().getMidlet().platformRequest(url);
            } catch (Exception e) {
                Log.logErrorNoUi("platformRequest", e);
            }
        }

        public static void openUrl(ServerUrlManager.UrlDefinition urlDefinition) {
            AlertBox.showIntent (ServerUrlManager.getInstance().getUrl(urlDefinition));
        }

        public static void showIntentGeo(Coordinate start, Coordinate end){
            try {
                INaviService service = platform.services.ServiceManager.me().getNaviService();
                
                // With no navigation service, the thrown exception is caught and logged the same
                // way as any failure from startNavigation. The caller never sees an error.
                if( service != null ){
                    service.startNavigation(start,end);
                }else{
                    throw new System.Exception("Navigation wird nicht unterstützt!");
                }
            } catch (Exception e) {
                Log.logErrorNoUi("platformRequestGeo", e);
            }
        }

        public static FileIo.IProgressListener createProgressListener() {
            // Lets file I/O report progress through a progress form that has a cancel command.
            return new AlertProgressListener();
        }

        /// <summary>
        /// Expects beginProgress, then updateProgress calls, then endProgress. isCanceled turns
        /// true once the user picks Cancel on the form.
        /// </summary>
        public class AlertProgressListener : ObjectJava ,FileIo.IProgressListener {
            
            public Displayable mPrevious;
            
            public AlertInfo mProgressInfo;

            private void  initMembers() {
                mProgressInfo = new AlertInfo();
            }
            
            public virtual void  beginProgress(string title, string text) {
                // The current screen is captured before the progress form is queued, so
                // endProgress can put it back.
                mPrevious = GuiMaster.getDefaultDisplay().getCurrent();
                AlertBox.showProgress(title, text, mProgressInfo);
            }
            
            public virtual void  endProgress() {
                // When nothing was current, the progress form stays on screen.
                if (mPrevious != null) {
                    GuiMaster.getDefaultDisplay().setCurrent(mPrevious);
                }
            }
            
            public virtual void  updateProgress(string text) {
                mProgressInfo.setInfo(text);
            }
            
            public virtual bool  isCanceled() {
                return mProgressInfo.mIsCancel;
            }
            
            public AlertProgressListener() {
                initMembers();
            }
        }

        /// <summary>
        /// Shared between a worker thread and the UI thread. setInfo stores the text and queues
        /// run, which copies it into the progress item. mIsCancel is set by
        /// CancelProgressCommandListener.
        /// </summary>
        public class AlertInfo : ObjectJava ,java.lang.Runnable {

            public bool  mIsCancel;

            public string  mTxt;

            public StringItem  mItem;

            public virtual void  run() {
                // mItem is null until ShowProgressRunnable has built the form. Text set before
                // then is stored but not shown until the next setInfo.
                if (mItem != null) {
                    mItem.setText(mTxt);
                }
            }

            public virtual void  setInfo(string txt) {
                mTxt = txt;
                GuiMaster.callSerially(this);
            }
        }

        public class UrlOrNoShowCommandListener : CommandListener {
            private string url;
            private Command urlCommand;
            private string title;

            public UrlOrNoShowCommandListener(string url, Command urlCommand, string title) {
                this.url = url;
                this.urlCommand = urlCommand;
                this.title = title;
            }

            public virtual void commandAction(Command c, Displayable d) {
                // Any other command, including OK, triggers nothing here.
                if (c == urlCommand) {
                    // open url
                    try {
                        Application.getInstance().getMidlet().platformRequest(url);
                    } catch (Exception e) {
                        Log.logError("Fehler beim Öffnen der Hilfe!", e);
                    }
                } else if (c == NOT_SHOW_ANYMORE) {
                    try {
                        // showInfoWithLinkToUrlAndNoShowOption reads this value back under the
                        // same title key and then skips the dialog.
                        PropertyManagerMe.getInstance().setProperty(title, "false");
                    } catch (Exception e) {
                        Log.logError("Fehler beim Schreiben von " + title, e);
                    }
                }
            }

        }

        public class UrlCommandListener : CommandListener {
            private string url;
            private Command urlCommand;

            public UrlCommandListener(string url, Command urlCommand) {
                this.url = url;
                this.urlCommand = urlCommand;
            }

            public virtual void commandAction(Command c, Displayable d) {
                if (c == urlCommand) {
                    // open website
                    try {
                        Application.getInstance().getMidlet().platformRequest(url);
                    } catch (Exception e) {
                        Log.logError("Fehler beim Öffnen der Hilfe!", e);
                    }
                }
            }

        }


        /// <summary>
        /// Runs on the UI thread, queued by showInfo2.
        /// </summary>
        public class ShowToastRunnable : java.lang.Runnable {
            private string info;
            private string msg;
            private bool verylongDuration;

            public ShowToastRunnable(string info, string msg, bool verylongDuration) {
                this.info = info;
                this.msg = msg;
                this.verylongDuration = verylongDuration;
            }

            public virtual void run() {
                // Platforms without toasts get a normal OK alert instead, so verylongDuration has
                // no effect there.
                if (Platform.Instance.isToastSupported()) {
                    Platform.Instance.showToast(info, msg, verylongDuration);
                } else
                    AlertBox.showInfo(info, msg);
            }
        }


        public class ExitCommandListener : CommandListener {
            private bool store;

            public ExitCommandListener(bool store) {
                this.store = store;
            }

            public virtual void commandAction(Command c, Displayable d) {
                // Only EXIT quits. The Application singleton is preferred, with
                // NavBrowser.ThisNavBr as the fallback; if neither exists, nothing happens.
                if (c == EXIT) {
                    if (Application.getInstance() != null) {
                        Application.getInstance().exitApplication(store);
                    } else {
                        if (NavBrowser.ThisNavBr != null)
                            NavBrowser.ThisNavBr.exitApplication(store);
                    }
                }
            }
        }


        public class YesCommandListener : CommandListener {
            private Runnable yesRunnable;

            public YesCommandListener(Runnable yesRunnable) {
                this.yesRunnable = yesRunnable;
            }

            public virtual void commandAction(Command c, Displayable d) {
                // Runs yesRunnable synchronously on the thread that delivers the command.
                if (c == YES) {
                    if (yesRunnable != null) {
                        yesRunnable.run();
                    }
                }
            }
        }


        public class ShowChoiceRunnable : java.lang.Runnable {
            private CommandListener cl;
            private ItemStateListener il;
            private Item[] items;
            private Image img;
            private Command[] cmd;
            private string title;

            public ShowChoiceRunnable(CommandListener cl, ItemStateListener il, Item[] items, Image img,
                                Command[] cmd, string title) {
                this.cl = cl;
                this.il = il;
                this.items = items;
                this.img = img;
                this.cmd = cmd;
                this.title = title;
            }

            public virtual void run() {
                // Skipped entirely when there is no default display. The form replaces the current
                // screen, and leaving it is up to cl.
                if (GuiMaster.getDefaultDisplay() != null) {
                    FormLegacy la = new FormLegacy(title);
                    if (cmd != null) {
                        for (int i = 0; i < cmd.Length; i++) {
                            la.addCommand(cmd[i]);
                        }
                    } else {
                        // Without explicit commands, the form still gets the back command.
                        la.addCommand(GuiMaster.BACK_CMD);
                    }
                    if (cl != null) {
                        la.setCommandListener(cl);
                    }
                    if (il != null) {
                        la.setItemStateListener(il);
                    }
                    if (img != null) {
                        la.setIcon(img);
                    }
                    // items must be non-null. Its entries are appended in array order.
                    for (int i = 0; i < items.Length; i++) {
                        la.append(items[i]);
                    }
                    GuiMaster.getDefaultDisplay().setCurrent(la);
                    
                }
            }
        }


        public class CancelProgressCommandListener : CommandListener {
            private AlertInfo info;

            public CancelProgressCommandListener(AlertInfo info) {
                this.info = info;
            }

            public virtual void commandAction(Command c, Displayable d) {
                // Reacts to any command, not only CANCEL. It sets the flag the worker polls and
                // removes the running ticker.
                info.mIsCancel = true;
                d.setTicker(null);
            }
        }


        public class ShowProgressRunnable : java.lang.Runnable {
            private CommandListener cl;
            private AlertInfo info;
            private string title;
            private string ticker;

            public ShowProgressRunnable(CommandListener cl, AlertInfo info, string title,
                                string ticker) {
                this.cl = cl;
                this.info = info;
                this.title = title;
                this.ticker = ticker;
            }

            public virtual void run() {
                if (GuiMaster.getDefaultDisplay() != null) {
                    // Builds an untitled form whose only content is a StringItem labelled with
                    // title. Storing that item in info.mItem is what lets AlertInfo.setInfo update
                    // its text later.
                    FormLegacy name = new FormLegacy("");
                    name.setTicker(null);
                    name.addCommand(CANCEL);
                    info.mItem = new StringItem(title, "");
                    name.append(info.mItem);
                    if (cl != null) {
                        name.setCommandListener(cl);
                    }
                    GuiMaster.getDefaultDisplay().setCurrent(name);
                    // The ticker is attached only after the form is current. The cancel listener
                    // clears it again.
                    name.setTicker(new Ticker(ticker));
                }
            }
        }


        public class ShowListRunnable : java.lang.Runnable {
            private CommandListener l;
            private Image img;
            private VectorNS<string> items;
            private string title;

            public ShowListRunnable(CommandListener l, Image img, VectorNS<string> items, string title) {
                this.l = l;
                this.img = img;
                this.items = items;
                this.title = title;
            }

            public virtual void run() {
                if (GuiMaster.getDefaultDisplay() != null) {
                    // This local list hides the listener field, hence this.l below. Every entry
                    // uses the same image.
                    ListLegacy l = new ListLegacy(title, 1);
                    l.addCommand(GuiMaster.BACK_CMD);
                    foreach (string s in items) {
                        l.append(s, img);
                    }
                    if (this.l != null) {
                        l.setCommandListener(this.l);
                    }
                    GuiMaster.getDefaultDisplay().setCurrent(l);
                }
            }
        }
    }
}
