/*
 * Resolves a slash-separated relative path. It asks the provider for the directory of the first
 * segment and appends the rest of the path to it.
 */
using java.lang;
using FileIo = pelvabex.io.FileIo;
namespace shared.valderen.io
{
	public class AbsoluteDirectoryPathProviderUtil:ObjectJava
	{
		public static System.String getAbsolutePath(IAbsoluteDirectoryPathProvider provider, System.String relativePath)
		{
			if (provider == null)
			{
				return null;
			}
			// The path is split at '/' into no more than two parts, the first segment and the
			// remainder.
			System.String[] parts = shared.valderen.util.StringHelper.split(relativePath, '/', 2);
			if (parts.Length == 1)
			{
				return provider.getDirectory(parts[0]);
			}
			System.String base2 = provider.getDirectory(parts[0]);
			// An unknown first segment yields null instead of a partial path.
			if (base2 == null)
			{
				return null;
			}
			return FileIo.combinePath(base2, parts[1]);
		}
	}
}
