/*
 * Reports the fixed value 8E9 for any path, both as available and as total size.
 */
namespace valderen.io {
	public class MemoryStatus {
			public static long getAvailableMemorySize(string path) {
				return (long)8E9;
			}
			public static long getTotalMemorySize(string path) {
				return getAvailableMemorySize(path);
			}
	}
}
