namespace dradevex {
	//----------------------------------------------------------------------
	public class FileCache
	{
	}
}
