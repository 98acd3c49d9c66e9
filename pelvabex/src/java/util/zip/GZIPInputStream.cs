/*
 * An InputStream that decompresses gzip data read from another InputStream through .NET's
 * GZipStream.
 */
using java.io;
using System.IO.Compression;

namespace java.util.zip {
	public class GZIPInputStream : InputStream {
		public GZIPInputStream(InputStream istr)
			: base(new System.IO.Compression.GZipStream(istr.getNetStream(), CompressionMode.Decompress)) {
		}
	}
}
