using System;
namespace pelvabex.util
{
    /// <summary>This class is used to create relative paths from an absolute root path and an absolute file path. Mainly to make directory-tree transformations from source paths to target paths.</summary>
    public class RelativPathCreator : java.lang.ObjectJava
    {
        public String mRootPath;
        public int mRootPathLength;
        public RelativPathCreator(String rootPath)
        {
            // The root is normalised to end in a slash, so the stripped length covers the
            // separator and relative paths do not start with '/'.
            mRootPath = pelvabex.util.StringHelper.ensureSlashAtTheEnd(rootPath);
            String rp = removeFileUrlPraefix(mRootPath);
            // The length is measured without the "file:" prefix, matching the stripped paths used
            // in getRelativePath.
            mRootPathLength = rp.Length;
        }
        /// <returns>the shared root path (including a '/' at the end) that is used to make paths relative</returns>
        public virtual String getRootPath()
        {
            return mRootPath;
        }

        /// <summary>Creates a relative path from source and target absolute path by subtracting the root path here.</summary>
        public virtual String getRelativePath(String absolutePath)
        {
            String ap = removeFileUrlPraefix(absolutePath);
            // The path is assumed to begin with the root; no check is made, and a shorter path
            // makes substring throw.
            return ap.substring(mRootPathLength);
        }
        public static String removeFileUrlPraefix(String fileUrl)
        {
            String intro = "file:";
            if (fileUrl.startsWith(intro))
            {
                int ilen = intro.Length;
                int l = fileUrl.Length;
                int til = ilen - 1;
                for (int i = ilen; i < l; ++i)
                {
                    if (fileUrl.charAt(i) != '/')
                    {
                        break;
                    }
                    til = i;
                }
                if (til > 0)
                {
                    if (til + 1 < l)
                    {
                        return fileUrl.substring(til + 1);
                    }
                    else
                    {
                        return "";
                    }
                }
            }
            return fileUrl;
        }
    }
}
