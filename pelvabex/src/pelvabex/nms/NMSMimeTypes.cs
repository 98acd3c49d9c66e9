/*
 * Holds a single integer constant, TRACK, equal to 1.
 */
namespace pelvabex.nms
{
	public class NMSMimeTypes : java.lang.ObjectJava
	{
		public const int TRACK = 1;
	}
}
