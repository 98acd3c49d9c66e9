/*
 * Wraps another input stream and passes each read, skip, mark, reset, available and close call
 * straight to it. The target comes from the constructor or setForwardTo, which rejects null. The
 * no-argument constructor leaves it unset, so setForwardTo must be called before any other method.
 */
namespace shared.valderen.io {
using java.lang;
using java.io;

public class InputStreamForwarder : InputStream {
    public InputStream mInputStream = null;
    private void initMembers() {
        mInputStream = null;
    }
    public InputStreamForwarder(InputStream is2) {
        initMembers();
        setForwardTo(is2);
    }
    public InputStreamForwarder() {
        initMembers();
    }
    /// <summary>
    /// Can be called again to switch the target; the previous stream is not closed.
    /// </summary>
    public virtual void setForwardTo(InputStream is2) {
        if (is2 == null) {
            throw new RuntimeException("#Inputstream must not be null!");
        }
        mInputStream = is2;
    }
    public override int available() {
        return mInputStream.available();
    }
    public override void close() {
        mInputStream.close();
    }
    /// <summary>
    /// Mark and reset lock on this wrapper rather than on the wrapped stream.
    /// </summary>
    public override void mark(int readlimit) {
        lock (this) {
            mInputStream.mark(readlimit);
        }
    }
    public override bool markSupported() {
        return mInputStream.markSupported();
    }
    public override int read() {
        return mInputStream.read();
    }
    public override int read(byte[] b) {
        return mInputStream.read(b);
    }
    public override int read(byte[] b, int off, int len) {
        return mInputStream.read(b, off, len);
    }
    public override void reset() {
        lock (this) {
            mInputStream.reset();
        }
    }
    public override long skip(long n) {
        return mInputStream.skip(n);
    }
}
}

/* InputStreamForwarder*/
