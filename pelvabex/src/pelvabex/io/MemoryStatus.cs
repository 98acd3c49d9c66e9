/*
 * Reports one fixed memory figure whatever the path, for both available and total size.
 */
namespace pelvabex.io
{
public class MemoryStatus
{
  public static long getAvailableMemorySize(string path)
  {
    return 8000000000;
  }

  public static long getTotalMemorySize(string path)
  {
    return getAvailableMemorySize(path);
  }
}
}
