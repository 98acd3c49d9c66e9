/*
 * Maps zoom levels to compression quality values parsed from a comma-separated spec. The
 * constructor accepts either a bare number or key=value pairs. A bare number becomes the fallback
 * "x" entry. Pairs go through fillGtLt, which expands each '<n' and '>n' range into one entry per
 * zoom level. gerCompression first looks up the exact level, then falls back to "x". It returns
 * null when neither is set or when no spec was given.
 */
using java.lang;
using shared.valderen.util;
using System;
using ParameterHash = pelvabex.util.ParameterHash;

namespace shared.valderen.map
{
    /// 
    /// CompressionLevels
    /// Map with key [1-24], '<', ">", 'x' and content as compression quality. 
    public class CompressionLevels : ObjectJava
    {
        /// <summary>
        /// Upper bound for '&gt;' expansion. The field is static and writable, so changing it
        /// affects every instance built afterwards.
        /// </summary>
        public static int MAX_ZOOM_LEVELS = 24;
        public ParameterHash params2;

        public CompressionLevels(String values)
        {
            if (values != null && StringEx.Length(values) > 0)
            {
                // With no '=', the whole string is read as one number, e.g. "80" is stored as
                // x=80.
                if (StringEx.indexOf(values, '=') < 0)
                {
                    // single compression value number
                    int compressionLevel = (int)IntegerJava.valueOf(values);
                    params2 = new ParameterHash("x=" + compressionLevel, ',');
                    return;
                }

                // E.g. "<4=40,>7=90,x=95" becomes levels 1-3 at 40, levels 8-24 at 90, plus x=95.
                params2 = fillGtLt(new ParameterHash(values, ','));
            }
        }

        /// 
        /// Takes parameters like '<4=40,>7=90,x=95' and spreads out the values.
        /// 
        public virtual ParameterHash fillGtLt(ParameterHash params2)
        {
            ParameterHash values = new ParameterHash();
            ParameterHash rest = new ParameterHash();
            foreach (object obj in params2.keySet())
            {
                String key = obj.ToString();
                String value = (String)params2.get(obj);
                if (StringEx.startsWith(key, "<"))
                {
                    int lessInt = (int)IntegerJava.valueOf(StringEx.substring(key, 1));
                    // The bound is exclusive: '<4' fills levels 1, 2 and 3, not 4.
                    for (int i = 1; i < lessInt; i++)
                    {
                        values.putTyped("" + i, value);
                    }
                }
                else if (StringEx.startsWith(key, ">"))
                {
                    int moreInt = (int)IntegerJava.valueOf(StringEx.substring(key, 1));
                    int z = MAX_ZOOM_LEVELS;
                    // Also exclusive at the low end: '>7' fills levels 8 through MAX_ZOOM_LEVELS.
                    for (int i = moreInt + 1; i <= z; i++)
                    {
                        values.putTyped("" + i, value);
                    }
                }
                else
                {
                    rest.putTyped(key, value);
                }
            }
            // Keys without '<' or '>', such as "x" or a plain level number, are merged in after
            // the range entries.
            values.add(rest);
            return values;
        }

        /// 
        /// return compression level for given zoom level. If certain level is not set, x/other level will be returned.
        /// 
        public virtual Integer gerCompression(int level)
        {
            // Null when the constructor got a null or empty string.
            if (params2 == null)
            {
                return null;
            }
            // -1 marks a missing key, so a stored value of -1 is treated as unset.
            int NOT_SET = -1;
            int defaultValue = params2.getInt("" + StringJava.valueOf(level), NOT_SET);
            if (defaultValue != NOT_SET)
            {
                return IntegerJava.valueOf(defaultValue);
            }
            defaultValue = params2.getInt("x", NOT_SET);
            if (defaultValue != NOT_SET)
            {
                return IntegerJava.valueOf(defaultValue);
            }
            return null;
        }

        public override String ToString()
        {
            return params2?.ToString() ?? "";
        }
    }
}
