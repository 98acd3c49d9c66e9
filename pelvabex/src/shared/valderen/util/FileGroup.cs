/*
 * Sorts file names into groups by file-name suffix. Each FileGroup holds its suffix list and the
 * names last assigned to it. fillGroups clears every group, then gives each name to the first
 * group in array order whose suffix it ends with, and throws when none matches. A group with a
 * null or empty suffix list accepts every name, so placed last it acts as a catch-all.
 */
using System;
using java.lang;
using System.IO;

namespace shared.valderen.util
{
    public class FileGroup : ObjectJava
    {
        public VectorNS<string> files;
        public string[] extensions;
        void initMembers()
        {
            this.files = new VectorNS<string>();
        }

        public FileGroup(string[] extensions)
        {
            initMembers();
            this.extensions = extensions;
        }

        public virtual VectorNS<string> getFiles()
        {
            return this.files;
        }

        public virtual string[] getFilesArray()
        {
            return files.toArray<string>(new string[files.size()]);
        }

        /// <summary>
        /// Array order settles ties, so each name lands in at most one group.
        /// </summary>
        public static void fillGroups(String[] filesToGroup, FileGroup[] groups)
        {
            foreach (FileGroup fg in groups)
            {
                fg.files.clear();
            }
            foreach (String fileToGroup in filesToGroup)
            {
                bool hasMatched = false;

                foreach (FileGroup fg in groups)
                {
                    if (fg.doesMatch(fileToGroup))
                    {
                        fg.files.add(fileToGroup);

                        hasMatched = true;
                        break;
                    }
                }
                // One unmatched name aborts the call with a RuntimeException, leaving the groups
                // filled only up to that point.
                if (hasMatched==false)
                {
                    throw new RuntimeException("File did not match in any group '" + fileToGroup + "'.");
                }

            }
        }

        public virtual bool doesMatch(String file)
        {
            if (extensions == null || extensions.Length == 0)
            {
                return true;
            }
            foreach (String ex in extensions)
            {
                if (StringEx.endsWith(file, ex))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
