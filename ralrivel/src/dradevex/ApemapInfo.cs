/*
 * Holds a device's info parameters as key/value pairs in a ParameterHash and offers typed getters
 * for them. Instances come only from the static factories: an empty one holding just a device id,
 * one parsed from an '@'-separated string, or one loaded from a file or from navbr.info inside a
 * directory. writeToFile and the two ToString methods turn the parameters back into text.
 */
using System;
using System.Text;
using System.IO;

namespace dradevex
{
    public class ApemapInfo
    {
        private ParameterHash mParameters;
        private String mApemapDir;

        #region CreationHelper

        /// <summary>
        /// When directory is true the file read is navbr.info inside apemapdir; otherwise apemapdir
        /// is the file itself. A missing file leaves the parameters empty.
        /// </summary>
        private ApemapInfo( bool directory, String apemapdir )
        {
            String filename = apemapdir;
            if (directory)
            {
                filename = Path.Combine(apemapdir, "navbr.info");
            }
            mParameters = new ParameterHash();
            if( File.Exists(filename) )
            {
                mParameters.FromFile(filename);
            }
            // Stores the argument exactly as given, which is a file path when the instance comes
            // from createFromFile.
            mApemapDir = apemapdir;
        }

        private ApemapInfo()
        {
        }

        public static ApemapInfo createEmpty()
        {
            ApemapInfo aInfo = new ApemapInfo();
            aInfo.mParameters = new ParameterHash();

            // Gives getDeviceId an entry to read, since that getter uses GetStringThrow.
            aInfo.mParameters.Add("deviceid", "0000000000000000000000000000000000000000");
            return aInfo;
        }

        public static ApemapInfo createFromSerializedString(String str)
        {
            ApemapInfo aInfo = new ApemapInfo();
            aInfo.mParameters = new ParameterHash();

            // Each '@'-separated part must split on '=' into at least two pieces, so parts without
            // '=' are skipped. Only the text between the first and second '=' becomes the value,
            // and the first occurrence of a key wins: "a=1@b=x=y@a=2" yields a=1 and b=x.
            String[] propertiesSplit = str.Split(new char[] { '@' });
            foreach (String keyAndValue in propertiesSplit)
            {
                String[] keyAndValueSplit = keyAndValue.Split(new char[] { '=' });
                if (keyAndValueSplit.Length >= 2)
                {
                    // multiline entries not supported yet
                    if (!aInfo.mParameters.ContainsKey(keyAndValueSplit[0]))
                    {
                        aInfo.mParameters[keyAndValueSplit[0]] = keyAndValueSplit[1];
                    }
                }
            }

            return aInfo;
        }

        public static ApemapInfo createFromDirectory(String dir)
        {
            return new ApemapInfo(true, dir);
        }

        public static ApemapInfo createFromFile(String dir)
        {
            return new ApemapInfo(false, dir);
        }


        /// <summary>
        /// Writes one key=value line per parameter and replaces any existing content in the file.
        /// </summary>
        public void writeToFile(String filename)
        {
            using (StreamWriter sw = new StreamWriter(filename))
            {
                foreach (System.Collections.DictionaryEntry kv in mParameters)
                {
                    sw.WriteLine(kv.Key + "=" + kv.Value);
                }
            }
        }

        #endregion

        public String getDeviceId()
        {
            // Uses GetStringThrow, unlike getPlatform and getProperty, which use GetString.
            return mParameters.GetStringThrow("deviceid");
        }

        /// <summary>
        /// Any failure, whether a missing key or text such as "abc" that is not a 32-bit integer,
        /// yields 0.
        /// </summary>
        public Int32 getRestrictionMaxMapWidth()
        {
            try
            {
                return System.Convert.ToInt32(mParameters.GetStringThrow("restriction_max_map_width"));
            }
            catch (Exception)
            {
            }
            return 0;
        }

        /// <summary>
        /// Falls back to 0 on failure, the same way the width getter does.
        /// </summary>
        public Int32 getRestrictionMaxMapHeight()
        {
            try
            {
                return System.Convert.ToInt32(mParameters.GetStringThrow("restriction_max_map_height"));
            }
            catch (Exception)
            {
            }
            return 0;
        }

        public String getPlatform()
        {
            return mParameters.GetString("microedition.platform");
        }

        public String getProperty(String name)
        {
            return mParameters.GetString(name);
        }

        /// <summary>
        /// Builds one space-separated line: today's date as two-digit day, month and year, then the
        /// apemap_version property, the device id and the platform.
        /// </summary>
        public String ToInfoString()
        {
            StringBuilder str = new StringBuilder();

            DateTime dt = DateTime.Now;
            String dateString = dt.ToString("dd.MM.yy");
            str.Append(dateString).Append(" ").Append(this.getProperty("apemap_version")).Append(" ").Append(this.getDeviceId()).Append(" ").Append(this.getPlatform());

            return str.ToString();
        }

        /// <summary>
        /// Pairs are joined with '/', not the '@' that createFromSerializedString splits on, so
        /// that factory does not read this output back.
        /// </summary>
        public override String ToString()
        {
            StringBuilder str = new StringBuilder();

            // do it manual, because order could be improved and it is locked against external changes
            foreach (String key in mParameters.Keys)
            {
                if (str.Length > 0)
                {
                    str.Append("/");
                }
                String value = mParameters[key].ToString();

                str.Append(key).Append("=").Append(value);
            }
            return str.ToString();
        }
    }
}
