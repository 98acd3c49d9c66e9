using java.io;

namespace javax.microedition.io
{
	/// <summary>
	/// A connection that data can be written to.
	/// </summary>
	public interface OutputConnection : Connection
	{
		OutputStream openOutputStream();
	}
}
