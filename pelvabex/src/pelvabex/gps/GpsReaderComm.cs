/*
 * Reads GPS data line by line over a comm connection opened from a URL, such as a serial port or
 * Bluetooth link. connect() opens the connection, wraps the input stream in a buffered line reader
 * and opens the output stream. sendStart and sendStop use that output stream to write text
 * commands, which the constructor and close() send only when mSendStartStop is set. readLine hands
 * lines to the caller and counts consecutive empty reads, and close() releases the connection and
 * both streams. Serialization keeps only the URL; fromString stores it and reconnects.
 */
using System;
using java.io;
using java.lang;
using javax.microedition.io;
using pelvabex.apps.common;
using shared.valderen.io;
using shared.valderen.util;
using pelvabex.gps;
using pelvabex.util;
namespace pelvabex.gps
{
    public class GpsReaderComm : ObjectJava , IGpsReader, IMySerialize
    {
        /// <summary>
        /// The only state written by ToString and restored by fromString; mSendStartStop is not
        /// part of it.
        /// </summary>
        public string mConnectionUrl;
        public CommConnection mConnection;
        public InputStream mInputStream;
        public OutputStream mOutputStream;
        public BufferedReader2 mReader;
        // send start and stop gps command to the serial port/bluetooth device
        public bool mSendStartStop;
        // number of consecutive empty reads
        public int errCounter;
    /// <summary>
    /// initialize this object: setting all member variables
    /// </summary>
        private void initMembers()
        {
            this.mConnectionUrl = null;
            this.mInputStream = null;
            this.mOutputStream = null;
            this.mReader = null;
            this.mSendStartStop = false;
        }
    /// <summary>
    /// constructor implementations section
    /// </summary>

        public GpsReaderComm()     {
            // Leaves the reader unconnected; the URL has to be set and connect() has to succeed
            // before readLine or the command methods can use the reader and streams.
            this.initMembers();
        }
        public GpsReaderComm(string url, bool send_start_stop)     {
            this.initMembers();
            // handle arguments
            this.mConnectionUrl = url;
            this.mSendStartStop = send_start_stop;
            // The start command is sent only when the connection and both streams opened and the
            // caller asked for start/stop commands.
            if (this.connect())
            {
                // start gps receiver with new receiver devices, may require start up
                if (this.mSendStartStop)
                {
                    this.sendStart();
                }
            }
        }
    /// <summary>
    /// implementation of interface IGpsReader
    /// </summary>
        public virtual bool sendStart()     {
            // Writes the command bytes and flushes them so the device receives them at once; any
            // failure, including a missing output stream, is logged without UI and reported as
            // false.
            string cmd_start = "$STA\r\n";
            try
            {
                this.mOutputStream.write(StringEx.getBytes(cmd_start));
                this.mOutputStream.flush();
            }
            catch (Exception)
            {
                Log.logErrorNoUi("Unable to send start command");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Same pattern as sendStart, using the stop command.
        /// </summary>
        public virtual bool sendStop()     {
            string cmd_stop = "$STO\r\n";
            try
            {
                this.mOutputStream.write(StringEx.getBytes(cmd_stop));
                this.mOutputStream.flush();
            }
            catch (Exception)
            {
                Log.logErrorNoUi("Unable to send stop command");
                return false;
            }
            return true;
        }
        public virtual string readLine()     {
            string line = this.mReader.readLine();
            if (line == null)
            {
                // A null line counts as an empty read, and the 20th in a row throws IOException;
                // any real line resets the count. For example, 19 nulls followed by one line leave
                // errCounter at 0.
                this.errCounter++;
                if (this.errCounter == 20)
                {
                    throw new IOException("Comm IO reached!");
                }
            }
            else
            {
                this.errCounter = 0;
            }
            return line;
        }
        public virtual bool supportLines()     {
            return true;
        }
        /// <summary>
        /// Each stage that fails closes whatever the earlier stages opened and nulls those fields
        /// before returning false, so a failed connect leaves the connection and stream fields
        /// null.
        /// </summary>
        public virtual bool connect()     {
            // open connection
            try
            {
                this.mConnection = ((CommConnection)Connector.open(this.mConnectionUrl));
            }
            catch (Exception e)
            {
                this.mConnection = null;
                Log.logErrorNoUi("Unable to open port \"" + this.mConnectionUrl + "\" " + e);
                return false;
            }
            // open IO streams
            try
            {
                this.mInputStream = this.mConnection.openInputStream();
                this.mReader = new BufferedReader2(new InputStreamReader(this.mInputStream), 160);
            }
            catch (Exception)
            {
                this.mInputStream = null;
                try
                {
                    // Close errors are ignored; the finally block still clears the field.
                    this.mConnection.close();
                }
                catch (Exception)
                {
                }
                finally
                {
                    this.mConnection = null;
                }
                Log.logErrorNoUi("Unable to open input stream");
                return false;
            }
            try
            {
                this.mOutputStream = this.mConnection.openOutputStream();
            }
            catch (Exception)
            {
                this.mOutputStream = null;
                try
                {
                    this.mInputStream.close();
                }
                catch (Exception)
                {
                }
                finally
                {
                    this.mInputStream = null;
                }
                try
                {
                    this.mConnection.close();
                }
                catch (Exception)
                {
                }
                finally
                {
                    this.mConnection = null;
                }
                Log.logErrorNoUi("Unable to open output stream");
                return false;
            }
            return true;
        }
        /// <summary>
        /// The stop command goes out first, while the output stream is still open. Each step has
        /// its own catch, so one failure does not skip the remaining closes, and the fields are
        /// nulled afterwards.
        /// </summary>
        public virtual void close()     {
            try
            {
                if (this.mConnection != null)
                {
                    if (this.mSendStartStop)
                    {
                        this.sendStop();
                    }
                }
            }
            catch (Exception)
            {
            }
            try
            {
                if (this.mInputStream != null)
                {
                    this.mInputStream.close();
                }
            }
            catch (Exception)
            {
            }
            try
            {
                if (this.mOutputStream != null)
                {
                    this.mOutputStream.close();
                }
            }
            catch (Exception)
            {
            }
            try
            {
                if (this.mConnection != null)
                {
                    this.mConnection.close();
                }
            }
            catch (Exception)
            {
            }
            this.mOutputStream = null;
            this.mInputStream = null;
            this.mConnection = null;
            pelvabex.apps.common.Application.gc();
        }
        /// <summary>
        /// Returns null when not connected.
        /// </summary>
        public virtual InputStream getInputStream()       {
            return this.mInputStream;
        }
        /// <summary>
        /// Reopens the output stream on demand if it was cleared; the lock keeps two concurrent
        /// callers from both opening it.
        /// </summary>
        public virtual OutputStream getOutputStream()       {
            lock (this)
            {
                if (this.mOutputStream == null)
                {
                    this.mOutputStream = this.mConnection.openOutputStream();
                }
                return this.mOutputStream;
            }
        }
    /// <summary>
    /// object interface
    /// </summary>
    /// <returns></returns>

        public override string ToString()     {
            // used for serialization
            return this.mConnectionUrl;
        }
    /// <summary>
    /// interface pelvabex.util.IMySerialize
    /// </summary>
    /// <param name="str"></param>

        public virtual void fromString(string str)      {
            // used for serialization
            this.mConnectionUrl = str;
            // connect -> starts GPS -> receives data
            if (this.connect())
            {
                // restart gps receiver with new receiver devices, may require start up
                this.sendStart();
            }
        }
    }

}
