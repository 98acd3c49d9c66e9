using java.io;

namespace javax.microedition.io
{
	/// <summary>
	/// A connection that data can be read from.
	/// </summary>
	public interface InputConnection : Connection
	{
		InputStream openInputStream();
		DataInputStream openDataInputStream();
	}
}
