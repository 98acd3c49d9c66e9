using System;
using java.io;
using java.lang;
using javax.microedition.io;
using shared.valderen.io;

namespace valderen.ftp.server {

    /// <summary>
    /// Handle the command stream for a FTP session. The command stream is defined in <a href="http://www.ietf.org/rfc/rfc0959.txt">RFC 959</a>, 
    /// not overly complicated in sucks. There are no checks of the state machine so some command ordering is possible that does not make
    /// any sense.
    /// </summary>
    /// <seealso cref="FtpDataConnection" />
    public abstract class BaseFtpConnection
        : ObjectJava , Runnable, StreamConnectorObserver {
        /// <summary>Configuration of the FTP-Server</summary>
        public FtpConfig mConfig = null;

        /// <summary>FTP-Message representation</summary>
        public FtpStatus mFtpStatus = null;

        /// <summary>current active data connection</summary>
        public FtpDataConnection mDataConnection = null;

        /// <summary>FTP control socket</summary>
        public SocketConnection mControlSocket = null;

        /// <summary>FTP command response stream</summary>
        public FtpWriter mWriter = null;

        /// <summary>handler is terminated if true</summary>
        public bool mbStopRequest = false;

        /// <summary>current virtual directory</summary>
        public VirtualDirectory mVirtualDirectory = null;

        private void initMembers() {
            mConfig = null;
            mFtpStatus = null;
            mDataConnection = null;
            mControlSocket = null;
            mWriter = null;
            mbStopRequest = false;
        }

        public BaseFtpConnection(FtpConfig ftpConfig , SocketConnection soc) {
            initMembers();
            mConfig = ftpConfig;
            mFtpStatus = mConfig.getStatus();
            mControlSocket = soc;
            mVirtualDirectory = mConfig.createVirtualDirectory();
        }

        public virtual void run() {
            BufferedReader2 reader = null;
            try {
                mConfig.getLogger().info("Handling new request from "
                                        + mControlSocket.getLocalAddress());
                mDataConnection = new FtpDataConnection(mConfig);
                InputStream sis = mControlSocket.openInputStream();
                reader = new BufferedReader2(new InputStreamReader(sis, "UTF-8"));
                mWriter = new FtpWriter(mControlSocket , mConfig);
                mWriter.write(mFtpStatus.getResponse(220, null , null));
                // start the request loop doing the log here if none of the log implementations provides this ability
                // Breaks when connections is close otherwise the server will end in a endless loop
                while (true) {
                    string s = reader.readLine();
                    if (s == null) {
                        break;
                    }
                    if (!s.Equals("")) {
                        FtpRequest request = new FtpRequest(s);
                        service(request , mWriter);
                    }
                    if (mbStopRequest) {
                        break;
                    }
                }
            } catch (System.Exception e) {
                mConfig.getLogger().warn((object)e);
            } finally {
                IoUtils.close(reader);
                IoUtils.close(mWriter);
                closeCurrentConnection();
            }
        }

        /// <summary>(re) close current data connection (after transfer has finish)</summary>
        public virtual void closeCurrentConnection() {
            if (mDataConnection != null) {
                mDataConnection.dispose();
            }
        }

        public virtual VirtualDirectory getVirtualDirectory() {
            return this.mVirtualDirectory;
        }

        public virtual void service(FtpRequest request , FtpWriter writer) {
            try {
                string cmd = request.getCommand();
                mConfig.getLogger().debug("FTP-Command received: " + request.getCommand());
                executeCommandByName(cmd , request , writer);
            } catch (System.Exception e) {
                writer.write(mFtpStatus.getResponse(500 , request , null));
                if (e is IOException) {
                    throw (IOException)e;
                } else {
                    mConfig.getLogger().warn((object)e);
                }
            }
        }

        public abstract void executeCommandByName(string command_name , FtpRequest request , FtpWriter writer);

        public virtual bool hasPermission(FtpRequest request) {
            return true;
        }

        public virtual void stop() {
            this.mbStopRequest = true;
            if (this.mDataConnection != null) {
                mDataConnection.dispose();
                mDataConnection = null;
            }
            if (mControlSocket != null) {
                try {
                    mControlSocket.close();
                } catch (System.Exception e) {
                    mConfig.getLogger().warn((object)e);
                }
                mControlSocket = null;
            }
        }

        /// <summary>Returns  wether  this control handler is closed </summary>
        public virtual bool isClosed() {
            return mbStopRequest;
        }

        public virtual void dataTransferred(int sz) {
            // Do nothing
            // More statistics can be taken here
        }

        public virtual FtpConfig getConfig() {
            return mConfig;
        }

        public virtual FtpStatus getStatus() {
            return mFtpStatus;
        }


    }
}
