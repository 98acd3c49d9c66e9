/*
 * Splits file names into two arrays in one pass: names ending in any of the given extensions go to
 * the second group and all others to the first, each group keeping input order.
 */
using System;
using java.lang;

namespace shared.valderen.util
{
    public class FileGroupPair : ObjectJava
    {
        public String[] filesGroup1;
        public String[] filesGroup2;
        internal FileGroupPair(String[] group1, String[] group2)
        {
            filesGroup1 = group1;
            filesGroup2 = group2;
        }
        public virtual String[] getFilesGroup1()
        {
            return filesGroup1;
        }
        public virtual String[] getFilesGroup2()
        {
            return filesGroup2;
        }
        public static FileGroupPair splitFiles(String[] files, String[] extentionsInGroup2)
        {
            VectorNS<String> group1 = new VectorNS<string>();
            VectorNS<String> group2 = new VectorNS<string>();

            for (int i = 0; i < files.Length; i++)
            {
                String s = StringEx.toLowerCase(files[i]);
                bool istImGruppe2 = false;
                foreach (String extGruppe2 in extentionsInGroup2)
                {
                    // The name and each extension both go through StringEx.toLowerCase before the
                    // suffix test, while the stored entry is files[i] as given. An empty extension
                    // list puts every name in group 1.
                    if (StringEx.endsWith(s, StringEx.toLowerCase(extGruppe2)))
                    {
                        istImGruppe2 = true;
                        break;

                    }
                }
                if (istImGruppe2)
                {
                    group2.add(files[i]);
                }
                else
                {
                    group1.add(files[i]);
                }
            }
            return new FileGroupPair(group1.toArray<string>(new String[group1.size()]), group2.toArray<string>(new String[group2.size()]));
        }
    }
}
