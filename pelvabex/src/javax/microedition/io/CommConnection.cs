namespace javax.microedition.io
{
	/// <summary>
	/// A serial port connection ("comm:" URLs).
	/// </summary>
	public interface CommConnection : StreamConnection
	{
	}
}
