/*
 * Task that opens one map after checking whether it may be opened. init branches on the code from
 * canOpen. Code 0 opens the map, 2 prepares a yes/no prompt to request a license, and 3 or any
 * other code records an error. show then prompts, hides, or hides and logs the error. In every
 * case it queues the post-open handler on the map loader executor and runs the completion
 * callback. The nested listener sends the license request from a background thread when the user
 * answers yes.
 */
#region

using System;
using shared.valderen.crypt;
using shared.valderen.lang;
using shared.valderen.microedition.lcdui;
using shared.valderen.util;
using pelvabex.apps.common;
using pelvabex.gui;
using pelvabex.license;
using pelvabex.map.descriptor;
using pelvabex.nms;
using pelvabex.util;
using javax.microedition.lcdui;
using java.lang;
using Exception = System.Exception;
using Log = shared.valderen.util.Log;

#endregion

namespace pelvabex.map
{
    public partial class MapManagementDialog
    {
        public class UITask__1 : UITask
        {
            private MapDescriptorBase map;
            private Runnable finished;
            private MapManagementDialog This_xx_MapManagementDialog_0;
            /// <summary>
            /// Written in init and read in show; null means init found no error.
            /// </summary>
            public System.Exception mErr = null;
            /// <summary>
            /// Non-null only when init took the code 2 branch with a license id present. show
            /// prompts only in that case.
            /// </summary>
            public CommandListener mCl;
            /// <summary>
            /// Stays -1 unless the code 2 branch derives it; it fills the second placeholder of the
            /// prompt text.
            /// </summary>
            public int licence_number = - 1;
            
            public UITask__1(MapDescriptorBase map, Runnable finished, MapManagementDialog This_xx_MapManagementDialog_0)
            {
                this.map = map;
                this.finished = finished;
                this.This_xx_MapManagementDialog_0 = This_xx_MapManagementDialog_0;
                this.initMembers();
            }

            public UITask__1(bool p0, MapDescriptorBase map, Runnable finished, MapManagementDialog This_xx_MapManagementDialog_0)
                : base(p0)
            {
                this.map = map;
                this.finished = finished;
                this.This_xx_MapManagementDialog_0 = This_xx_MapManagementDialog_0;
                this.initMembers();
            }

            private void initMembers()
            {
                this.mErr = null;
                this.licence_number = - 1;
            }

            public override void init()
            {
                StringBuffer reason = new StringBuffer();
                // reason is filled by canOpen and appears only in the default branch's message.
                int canOpen = this.map.canOpen(reason);
                // Reset before branching, so only the code 2 branch can leave a listener for show.
                this.mCl = null;
                switch (canOpen)
                {
                    
                    case 2: 
                        MapDescriptor haendel = this.map.getMapDescriptor();
                        // A missing license id sets mErr and leaves mCl null, so show hides and
                        // logs instead of prompting.
                        if (haendel.getDetail().mLicenseId == null)
                        {
                            mErr = new System.Exception("Empty licenseid is not allowed here!");
                            break;
                        }
                        // Only the first int that KeyCreator.byte2int produces from the license id
                        // bytes is shown to the user.
                        licence_number = KeyCreator.byte2int(haendel.getDetail().mLicenseId)[0];
                        this.mCl = new CommandListener__2(haendel, This_xx_MapManagementDialog_0);
                        break;
                    
                    
                    case 3: 
                        this.mErr = new System.Exception(StringTable.mError_0125);
                        break;
                    
                    
                    // C# matches case labels by value, not position, so every code other than 0, 2
                    // and 3 lands here. The message joins the reason and the map nickname.
                    default: 
                        this.mErr = new System.Exception(StringTable.mError_0002 + "\n" + reason.ToString() + "," + map.mMapNickName);
                        break;
                    
                    
                    case 0: 
                        // An atlas first gets its map index set from the application's current map
                        // location. Other descriptor types are opened as they are.
                        if (this.map is MapAtlas)
                            ((MapAtlas)this.map).setMapIndex(Application.getInstance().getMap().getMapLocation());
                        This_xx_MapManagementDialog_0.openMap(this.map);
                        break;
                    }
            }
            
            public override void  show()
            {
                if (this.mErr == null)
                {
                    // A pending listener means a license prompt is needed. Otherwise the map was
                    // opened in init and the dialog just hides.
                    if (this.mCl != null)
                    {
                        AlertBox.showYesNo(StringTable.mInformation, shared.valderen.util.StringHelper.replaceVariables(StringTable.mError_0132, new System.String[]{this.map.mMapNickName, licence_number + ""}), this.mCl);
                    }
                    else
                    {
                        This_xx_MapManagementDialog_0.hide();
                    }
                }
                else
                {
                    This_xx_MapManagementDialog_0.hide();
                    Log.logError(StringTable.mMapNotOpened, this.mErr);
                }
                // This check ignores mErr and mCl. The handler is therefore queued after a failure
                // or while the license prompt is still open.
                if (This_xx_MapManagementDialog_0.mPostMapOpenHandler != null)
                {
                    Executor.exec(new MapManagementDialog.UITask__1.Runnable__2(this.map, This_xx_MapManagementDialog_0), ExecutorId.MAP_LOADER_TASK_ID);
                }
                // finished runs right after the prompt appears, before the user has answered it.
                if (this.finished != null)
                {
                    this.finished.run();
                }
            }
            
            public class CommandListener__2 : CommandListener
            {
                private MapDescriptor m;
                private MapManagementDialog This_xx_MapManagementDialog_0;
                
                public CommandListener__2(MapDescriptor m, MapManagementDialog This_xx_MapManagementDialog_0)
                {
                    this.m = m;
                    this.This_xx_MapManagementDialog_0 = This_xx_MapManagementDialog_0;
                }
                
                public virtual void commandAction(Command c, Displayable d)
                {
                    // Yes shows the sent notice and starts the request thread. Any other command
                    // hides the dialog without sending anything.
                    if (c == AlertBox.YES)
                    {
                        AlertBox.showInfo(StringTable.mLicenceMgr_Title, StringTable.mLicenceMgr_Sent);
                        // Uses the constructor that passes StringTable.mError_0135 as the string
                        // argument of the ThreadLight base.
                        new MapManagementDialog.UITask__1.CommandListener__2.ThreadLight__1(StringTable.mError_0135, m, This_xx_MapManagementDialog_0).start();
                    }
                    else
                    {
                        This_xx_MapManagementDialog_0.hide();
                    }
                }
                
                public class ThreadLight__1 : ThreadLight
                {
                    private MapDescriptor m;
                    private MapManagementDialog This_xx_MapManagementDialog_0;
                    
                    public ThreadLight__1(MapDescriptor m, MapManagementDialog This_xx_MapManagementDialog_0)
                    {
                        this.m = m;
                        this.This_xx_MapManagementDialog_0 = This_xx_MapManagementDialog_0;
                    }

                    public ThreadLight__1(bool p0, MapDescriptor m, MapManagementDialog This_xx_MapManagementDialog_0)
                        : base(p0)
                    {
                        this.m = m;
                        this.This_xx_MapManagementDialog_0 = This_xx_MapManagementDialog_0;
                    }

                    public ThreadLight__1(System.String p0, MapDescriptor m, MapManagementDialog This_xx_MapManagementDialog_0)
                        : base(p0)
                    {
                        this.m = m;
                        this.This_xx_MapManagementDialog_0 = This_xx_MapManagementDialog_0;
                    }

                    public ThreadLight__1(System.String p0, bool p1, MapDescriptor m, MapManagementDialog This_xx_MapManagementDialog_0)
                        : base(p0, p1)
                    {
                        this.m = m;
                        this.This_xx_MapManagementDialog_0 = This_xx_MapManagementDialog_0;
                    }

                    public override void runProtected()
                    {
                        // The request is built from the descriptor's content id, license id and
                        // remote key number. It is wrapped as a license-request MIME package and
                        // sent through NmsManager. The dialog hides only after sending returns, on
                        // this background thread.
                        var req = LicenseFactory.createRequestForDevice(m.getContentId().mContentId, m.getDetail().mLicenseId, m.getDetail().mRemotekeynr).getBytes();
                        NmsManager.getInstance().sendMessage(LicenseMimeContainer.packageData(LicenseMimeContainer.MIME_LICENSE_REQUEST, req), "+15550100100");
                        This_xx_MapManagementDialog_0.hide();
                    }
                }
                
                public class ThreadLight__2 : ThreadLight
                {
                    private MapDescriptor m;
                    private MapManagementDialog This_xx_MapManagementDialog_0;
                    
                    public ThreadLight__2(MapDescriptor m, MapManagementDialog This_xx_MapManagementDialog_0)
                    {
                        this.m = m;
                        this.This_xx_MapManagementDialog_0 = This_xx_MapManagementDialog_0;
                    }

                    public ThreadLight__2(bool p0, MapDescriptor m, MapManagementDialog This_xx_MapManagementDialog_0)
                        : base(p0)
                    {
                        this.m = m;
                        this.This_xx_MapManagementDialog_0 = This_xx_MapManagementDialog_0;
                    }

                    public ThreadLight__2(System.String p0, MapDescriptor m, MapManagementDialog This_xx_MapManagementDialog_0)
                        : base(p0)
                    {
                        this.m = m;
                        this.This_xx_MapManagementDialog_0 = This_xx_MapManagementDialog_0;
                    }

                    public ThreadLight__2(System.String p0, bool p1, MapDescriptor m, MapManagementDialog This_xx_MapManagementDialog_0)
                        : base(p0, p1)
                    {
                        this.m = m;
                        this.This_xx_MapManagementDialog_0 = This_xx_MapManagementDialog_0;
                    }

                    public override void runProtected()
                    {
                        // Builds and sends the same license request as
                        // ThreadLight__1.runProtected, then hides the dialog.
                        var req = LicenseFactory.createRequestForDevice(m.getContentId().mContentId, m.getDetail().mLicenseId, m.getDetail().mRemotekeynr).getBytes();
                        NmsManager.getInstance().sendMessage(LicenseMimeContainer.packageData(LicenseMimeContainer.MIME_LICENSE_REQUEST, req), "+15550100100");
                        This_xx_MapManagementDialog_0.hide();
                    }
                }
            }
            
            /// <summary>
            /// Carries the map so show can run the post-open handler as a separate job on the map
            /// loader executor.
            /// </summary>
            public class Runnable__2 : Runnable
            {
                private MapDescriptorBase map;
                private MapManagementDialog This_xx_MapManagementDialog_0;
                
                public Runnable__2(MapDescriptorBase map, MapManagementDialog This_xx_MapManagementDialog_0)
                {
                    this.map = map;
                    this.This_xx_MapManagementDialog_0 = This_xx_MapManagementDialog_0;
                }
                
                public virtual void run()
                {
                    // The handler is read when the job runs, not when it was queued. A handler
                    // replaced in between is the one called.
                    This_xx_MapManagementDialog_0.mPostMapOpenHandler.apply(this.map);
                }
            }
        }
    }
}
