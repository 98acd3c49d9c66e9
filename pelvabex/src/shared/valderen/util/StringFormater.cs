/*
 * Fills a template such as "t/@Z/@X/@Y.png" by splitting it at '@', keeping the letter after each
 * '@' as a variable name, and putting x, y, z or key in for X, Y, Z or K.
 */
using System;

using System.Text;

namespace shared.valderen.util
{

    public class StringFormater : java.lang.ObjectJava
    {

        public string[] mStringSegments;

        public char[] mStringVariables;

        public StringFormater(string template)
        {
            String[] temps = StringHelper.split(template, '@', 99);

            mStringVariables = new char[temps.Length];
            mStringSegments = temps;
            // Segment 0 is plain text; each later segment gives up its first character to
            // mStringVariables, so the example yields variables Z, X, Y around "t/", "/", "/",
            // ".png".
            for (int i = 1; i < temps.Length; i++)
            {
                mStringVariables[i] = StringEx.charAt(mStringSegments[i], 0);
                mStringSegments[i] = StringEx.substring(mStringSegments[i], 1);
            }
        }

        public virtual string formatXyz(int x, int y, int z)
        {
            return this.formatXyz(x, y, z, null);
        }

        public virtual string formatXyz(int x, int y, int z, string key)
        {
            StringBuilder buf = new StringBuilder();
            buf.Append(mStringSegments[0]);
            // Unknown letters, and K when key is null, add nothing, but the text after them is
            // still kept; with (3, 5, 7) the example gives "t/7/3/5.png".
            for (int i = 1; i < mStringSegments.Length; i++)
            {
                char varname = mStringVariables[i];
                if (varname == 'X')
                {
                    buf.Append(x);
                }
                else if (varname == 'Y')
                {
                    buf.Append(y);
                }
                else if (varname == 'Z')
                {
                    buf.Append(z);
                }
                else if (varname == 'K' && key != null)
                {
                    buf.Append(key);
                }
                buf.Append(mStringSegments[i]);
            }
            return buf.ToString();
        }

    }

}
