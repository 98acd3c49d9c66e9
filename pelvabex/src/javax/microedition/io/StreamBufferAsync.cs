/*
 * Reads ahead from a wrapped stream in background chunks, so callers can take bytes that have
 * already arrived without a blocking read. Each fillBufferAsync call starts one BeginRead into a
 * new chunk of BufferSize bytes. Its callback appends the chunk to buffers and signals
 * NoAsyncReadPending. Read drains chunks in order through ReadNoWait and, when nothing is queued,
 * waits on that event for up to ReadTimeout milliseconds. The buffers list also serves as the lock
 * for the chunk list and the pending flag; Write, Flush and the capability checks go straight to
 * the target.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Threading;
using System.Linq;

namespace javax.microedition.io
{
    public class StreamBufferAsync : Stream
    {
        private int BufferSize;
        protected Stream TargetStream;
        public override int ReadByte()
        {
            return base.ReadByte();
        }
        public StreamBufferAsync(Stream target, int buffersize)
        {
            this.TargetStream = target;
            this.BufferSize = buffersize;
            // This starts the first read-ahead at once, so TargetStream and BufferSize must
            // already be assigned above it.
            this.fillBufferAsync();
        }
        List<BufferInfo> buffers = new List<BufferInfo>();
        /// <summary>
        /// The event starts signalled; fillBufferAsync resets it, and the read callback sets it
        /// again when a chunk arrives.
        /// </summary>
        ManualResetEvent NoAsyncReadPending = new ManualResetEvent(true);
        /// <summary>
        /// This mirrors the event so that code holding the lock can check for a pending read
        /// without waiting.
        /// </summary>
        bool NoAsyncReadPendingBool = true;
        public override int ReadTimeout
        {
            get
            {
                return this.readTimeout;
            }
            set
            {
                this.readTimeout = value;
                // Targets without timeout support throw here, and the exception is ignored; the
                // value is still stored and governs the waits in Read and Seek.
                try
                {
                    this.TargetStream.ReadTimeout = value;
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// The default is 20000 milliseconds, which is 20 seconds.
        /// </summary>
        private int readTimeout = 20000;

        class BufferInfo
        {
            public byte[] Buffer { get; private set; }
            public int Length { get; set; }
            public int Position { get; set; }
            /// <summary>
            /// This gives the bytes not yet handed out; a chunk with Length 10 and Position 4 has 6
            /// left.
            /// </summary>
            public int UnusedLength { get { return Length - Position; } }
            public BufferInfo(int length)
            {
                this.Buffer = new byte[length];
            }
        }

        public long Available
        {
            get
            {
                lock (this.buffers)
                {
                    long result = 0;
                    this.buffers.ForEach(item => result += item.UnusedLength);
                    return result;
                }
            }
        }

        private void fillBufferAsync()
        {
            lock (this.buffers)
            {
                NoAsyncReadPending.Reset();
                NoAsyncReadPendingBool = false;
                var buffer = new BufferInfo(this.BufferSize);
                TargetStream.BeginRead(buffer.Buffer, 0, buffer.Buffer.Length, (ar) =>
                {
                    try
                    {
                        // EndRead gives the byte count actually read, which can be below the chunk
                        // size. A count of 0 adds an empty chunk, which ReadNoWait removes on its
                        // next pass.
                        buffer.Length = TargetStream.EndRead(ar);
                        lock (this.buffers)
                        {
                            this.buffers.Add(buffer);
                            NoAsyncReadPending.Set();
                            NoAsyncReadPendingBool = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        // If EndRead throws, the event stays reset, so a Read waiting for this
                        // chunk ends with a TimeoutException.
                        Console.WriteLine(ex.ToString());
                    }
                }, null);
            }
        }

        public override bool CanRead
        {
            get { return TargetStream.CanRead; }
        }

        public override bool CanSeek
        {
            get { return TargetStream.CanSeek; }
        }

        public override bool CanWrite
        {
            get { return TargetStream.CanWrite; }
        }

        public override void Flush()
        {
            TargetStream.Flush();
        }

        public override long Length
        {
            get
            {
                // This reports only the bytes already buffered, not the size of the target.
                return Available;
            }
        }

        public override long Position
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        private int ReadNoWait(byte[] buffer, int offset, int count)
        {
            var returnOffset = 0;
            lock (this.buffers)
            {
                while (this.buffers.Count > 0 && count > 0)
                {
                    var buf = this.buffers.First();
                    // For example, with chunks holding 3 and 5 unused bytes and count 6, the first
                    // chunk gives 3 and is removed, then 3 come from the second, and 2 bytes
                    // remain in it.
                    if (buf.UnusedLength >= count)
                    {
                        Array.Copy(buf.Buffer, buf.Position, buffer, offset, count);
                        buf.Position += count;
                        returnOffset += count;
                        count = 0;
                    }
                    else
                    {
                        Array.Copy(buf.Buffer, buf.Position, buffer, offset, buf.UnusedLength);
                        // Count, total and offset use UnusedLength before Position moves, because
                        // afterwards it drops to zero.
                        count = count - buf.UnusedLength;
                        returnOffset += buf.UnusedLength;
                        offset += buf.UnusedLength;
                        buf.Position += buf.UnusedLength;
                    }
                    if (buf.UnusedLength <= 0)
                    {
                        this.buffers.RemoveAt(0);
                    }
                }
                return returnOffset;
            }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            var returnOffset = this.ReadNoWait(buffer, offset, count);
            // A read that finds nothing buffered waits for the pending read and copies what
            // arrived; only if still nothing was copied it starts one more and waits again. Bytes
            // already buffered are returned at once, so the result can be below count.
            if (returnOffset < count)
            {
                if (returnOffset == 0)
                {
                    // The wait returns at once when no read-ahead is outstanding.
                    if (!NoAsyncReadPending.WaitOne(ReadTimeout)) throw new System.TimeoutException("1-Timeout: " + ReadTimeout);
                    returnOffset = this.ReadNoWait(buffer, offset, count);
                }
                if (returnOffset == 0)
                {
                    fillBufferAsync();
                    if (!NoAsyncReadPending.WaitOne(ReadTimeout)) throw new System.TimeoutException("2-Timeout: " + ReadTimeout);
                    returnOffset += this.ReadNoWait(buffer, offset + returnOffset, count - returnOffset);
                }
            }
            else
            {
                lock (this.buffers)
                {
                    // After a full read, another read-ahead starts only when none is pending.
                    if (NoAsyncReadPendingBool)
                    {
                        fillBufferAsync();
                    }
                }
            }
            return returnOffset;
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            // This waits for an outstanding read, so its callback cannot add a chunk from the old
            // position after the list is cleared.
            if (!NoAsyncReadPending.WaitOne(ReadTimeout)) throw new System.TimeoutException("3-Timeout: " + ReadTimeout);
            lock (this.buffers)
            {
                this.buffers.Clear();
            }
            var ret = this.TargetStream.Seek(offset, origin);
            // The read-ahead restarts from the new position.
            this.fillBufferAsync();
            return ret;
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            this.TargetStream.Write(buffer, offset, count);
        }
    }
}
