/*
 * Watches the PC track directory and turns file system changes into application events for a file
 * sync plugin. start calls init first, which sets up a trailing two-second throttle, registers a
 * FileSync plugin with the context's item state storage and queues an app-started event; only then
 * is the watcher enabled. Created, changed and renamed files queue a track-edit-finished event
 * through fireEventDelayed and the throttle. Deletions take a separate path: after a two-second
 * delay, if the file is still gone, its remote copy is marked deleted.
 */
using System;
using System.IO;
using valderen;
using pelvabex.plugins;
using pelvabex.apps.common;
using pelvabex.plugins.FileSync;
using pelvabex.authentication.dto;
using shared.valderen.throttle;
using shared.valderen.util;
using j2me;
using dradevex;

namespace amgui.sync
{
    /// <summary>
    /// Wraps a C# delegate as an IAction1 so a lambda can be passed where that interface is
    /// required, as the throttle callback in fireEventDelayed is.
    /// </summary>
    public class Action2Action1<T> :IAction1<T> where T : class
    {
        private readonly Action<T> action;

        public Action2Action1(Action<T> action) {
            this.action = action;
        }
	
        public void apply(T p1)
        {
            action(p1);
        }
    }

    /// <summary>
    /// Wraps a parameterless delegate as a java.lang.Runnable, used for the delayed delete in
    /// OnDeleted.
    /// </summary>
    public class Action2Runnable : java.lang.Runnable
    {
        private readonly Action action;

        public Action2Runnable(Action action)
        {
            this.action = action;
        }

        public void run()
        {
            action();
        }
    }

    public class FileSyncConnector
    {
		private System.IO.FileSystemWatcher watcher;
		private ThrottleWithArgument<ApplicationEventCollection> throttle;
        /// <summary>
        /// Keeps the latest event per event type; fireEventDelayed overwrites entries under a lock
        /// because watcher handlers run on thread pool threads.
        /// </summary>
        private java.util.HashMap<Type, ApplicationEvent> mergedEvents;
        private FileSync fileSync;
        private readonly J2meApplicationContext context;

        /// <summary>
        /// Creates executors with a two-second delay, one requested per deleted path.
        /// </summary>
        private DelayedExecutorFactory<String> deleteDelay = new DelayedExecutorFactory<string>(TimeSpan.FromSeconds(2));

        public FileSyncConnector(J2meApplicationContext context)
        {
            this.context = context;

            this.mergedEvents = new java.util.HashMap<Type, ApplicationEvent>();
        }

        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
		public void start()
		{
            // init must run first: the watcher handlers use the throttle and fileSync it creates.
            init();

            // Create a new FileSystemWatcher and set its properties.
			watcher = new System.IO.FileSystemWatcher(ApemapDirectories.Pc.Working.TrackDir);
			 /* Watch for changes in LastAccess and LastWrite times, and 
			    the renaming of files or directories. */
			watcher.NotifyFilter = System.IO.NotifyFilters.LastAccess
			   | System.IO.NotifyFilters.LastWrite
			   | System.IO.NotifyFilters.FileName
			   | System.IO.NotifyFilters.DirectoryName;

			// Add event handlers.
            watcher.Changed += new FileSystemEventHandler(OnChanged);
            watcher.Created += new FileSystemEventHandler(OnCreated);
            watcher.Deleted += new FileSystemEventHandler(OnDeleted);
            watcher.Renamed += new RenamedEventHandler(OnRenamed);

			// Begin watching.
			watcher.EnableRaisingEvents = true;
		}

        private void init()
        {
            throttle = new ThrottleWithArgument<ApplicationEventCollection>(
                    new Throttle(ThrottleMode.TRAILING, TimeSpan.FromSeconds(2)));

            fileSync = new FileSync(context.getItemStateStorage());
            PluginManager.getInstance().registerPlugin(context, fileSync);

            fireEventDelayed(IApplicationCallbackImpl.EVENT_APP_STARTED);
        }

        private String getRemoteFileName(String file, FileSyncMode syncMode)
        {
            return syncMode.getRemoteFile(context, file);
        }

        private void deleteRemoteTrackFile(String localFileName)
        {
            trace("deleteRemoteTrackFile: "+localFileName);
            try
            {
                String remoteFileName = getRemoteFileName(localFileName, FileSyncMode.TRACKS);
                // No remote name means there is nothing to mark, so the method returns without
                // creating a sync client.
                if (remoteFileName == null) return;

                fileSync.createClient(new FileSyncModeCollection(), null).markRemoteAsDeleted(remoteFileName);
            }
            catch (Exception e)
            {
                // Failures are logged rather than rethrown, so a failed delete does not escape the
                // delayed callback.
                J2MeLog.logErrorNoUi("Remote delete failed! '" + localFileName + "' " + e);
            }
        }

        private void OnCreated(Object source, FileSystemEventArgs e)
        {
            trace("File created at " + e.FullPath);
            fireEventDelayed(IApplicationCallbackImpl.EVENT_TRACK_EDIT_FINISHED);
        }

        private void OnChanged(Object source, FileSystemEventArgs e)
        {
            trace("File changed at " + e.FullPath);
            fireEventDelayed(IApplicationCallbackImpl.EVENT_TRACK_EDIT_FINISHED);
		}

        void OnDeleted(Object source, FileSystemEventArgs e)
        {
            trace(String.Format("File: {0} {1}", e.FullPath, e.ChangeType));

            String filePath = e.FullPath;
            // The existence check runs after the delay, so a file deleted and recreated within it
            // keeps its remote copy: deleted at 0 s, written again at 1 s, File.Exists is true at
            // 2 s and nothing is marked.
            deleteDelay.create(filePath).execute(new Action2Runnable(delegate
            {
                if (!File.Exists(filePath)) deleteRemoteTrackFile(filePath);
            }));
        }

        void OnRenamed(Object source, RenamedEventArgs e)
        {
            trace("File: " + e.OldFullPath + " renamed to " + e.FullPath);
            fireEventDelayed(IApplicationCallbackImpl.EVENT_TRACK_EDIT_FINISHED);
        }

        private void fireEventDelayed(ApplicationEvent evt, Object contextParam=null)
        {
            lock (mergedEvents)
            {
                mergedEvents.put(evt.GetType(), evt);
            }

            // Fires every event in the collection handed to it through the context's event
            // manager, with no extra parameter.
            Action2Action1<ApplicationEventCollection> callback = new Action2Action1<ApplicationEventCollection>(
                (ApplicationEventCollection events) =>
                {
                    foreach (ApplicationEvent e in events.getEvents())
                    {
                        trace("FireEvent: "+e);
                        context.getApplicationEventManager().fireEvent(e, null);
                    }
                });

            // Each call passes a new collection holding only this event; when the callback runs,
            // and with which collection, is up to the throttle set to trailing mode with a
            // two-second window in init.
            throttle.execute(callback, new ApplicationEventCollection().add(evt));
            trace("QueuedEvent: " + evt);
        }

        private void trace(string info)
        {
            // Logs only when extended logging is on in the loaded account settings; if loading
            // throws, the message is logged as an error instead, so a failed settings load does
            // not reach the caller.
            try
            {
                AccountSettings settings = pelvabex.apps.common.Application.getInstance().getAccouterManager().load();
                if (settings.getExtendedLogging())
                {
                    J2MeLog.logInfo(info);
                }
            }
            catch (Exception e)
            {
                J2MeLog.logError(info+" failed! ", e);
            }
            
        }

        public void runDelayed(Action action, TimeSpan delay)
        {
            System.Threading.Timer timer = new System.Threading.Timer(
                delegate(Object state)
                    {
                    });
        }
    }
 }
