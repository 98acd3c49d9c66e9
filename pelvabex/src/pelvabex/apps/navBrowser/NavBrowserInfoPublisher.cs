/*
 * Produces the navbr.info description of this installation as key=value entries: the device id in
 * hex, two restriction entries fixed at 0, the first line of the /patch.txt resource, build
 * properties and selected platform properties. save(osw, sep) is the single writer.
 * getNavbrInfoString renders that output into a string in memory, while save() and writeNavbrInfo
 * route it through SaveNavBrowserInfoIo into a navbr.info file. Writing the copy in the
 * application directory also records NAVBR_INFO_VERSION in PropertyManagerMe, where a random
 * installation id is kept as well and created on first request.
 */
using System;

using java.io;
using java.lang;
using java.util;

using shared.valderen.io;
using shared.valderen.lang;
using shared.valderen.util;
using shared.valderen.web;

using pelvabex.apps.common;
using pelvabex.util;
using pelvabex.io;

namespace pelvabex.apps.navBrowser
{
    /// <summary> SAVE navbr.info.
    /// </summary>
    public class NavBrowserInfoPublisher : ObjectJava
    {
        public const string PROPERTY_NAVBR_INFO_VERSION = "navbr.info version";
        /// <summary>
        /// Stored under PROPERTY_NAVBR_INFO_VERSION once navbr.info has been written to the
        /// application directory.
        /// </summary>
        public const int NAVBR_INFO_VERSION = 6;
        // ----------------------------------------------------------------
        public const string PROPERTY_INSTALLATION_ID = "id" + "653";
        /// <summary>
        /// Static, so every construction overwrites it with the device id from ApplicationKey, and
        /// all instances write the same value.
        /// </summary>
        public static byte[] mDeviceId;
        // ----------------------------------------------------------------
        public string[] mPropertyNames = {
            "microedition.platform"
        };

        internal NavBrowserInfoPublisher()
        {
            initMembers();
            mDeviceId = ApplicationKey.getApplicationKey().getDeviceId();
        }

        // ------------------------------------------------------------
        public static void resetInstallationId()
        {
            // A fresh random int, which may be negative, replaces any stored id and is saved as
            // its decimal string.
            int sid = new RandomJava().nextInt();
            PropertyManagerMe.getInstance().setProperty(PROPERTY_INSTALLATION_ID, IntegerJava.ToString(sid));
        }

        public static int getInstallationId()
        {
            int iid = PropertyManagerMe.getInstance().getPropertyInt(PROPERTY_INSTALLATION_ID);
            // A stored value of 0 counts as no id yet. A new one is generated, and the value is
            // read back from the property store rather than taken from the generator.
            if (iid == 0)
            {
                resetInstallationId();
                return PropertyManagerMe.getInstance().getPropertyInt(PROPERTY_INSTALLATION_ID);
            }
            else
            {
                return iid;
            }
        }

        public static string getApplicationId()
        {
            // The resource is looked up at the root path /patch.txt; when it is absent the
            // application id is an empty string.
            InputStream istream = new object().getClass().getResourceAsStream("/patch.txt");
            if (istream == null)
            {
                return "";
            }

            try
            {
                shared.valderen.io.BufferedReader2 bis = new shared.valderen.io.BufferedReader2(istream);
                // Only the first line of the resource is used. A read failure falls through to the
                // empty string below.
                string patch = bis.readLine();
                bis.close();
                return patch;
            }
            catch (Exception)
            {
                // empty on purpose
            }

            return "";
        }

        private void initMembers()
        {
        }

        // ----------------------------------------------------------------
        public virtual void save(java.io.OutputStreamWriter osw, string sep)
        {
            // Each entry is written as key=value followed by sep. The caller chooses the
            // separator: newlines in the file and "@" in the default string form.
            osw.write("deviceid=");
            osw.write(StringHelper.bytes2hex(mDeviceId));
            osw.write(sep);

            osw.write("restriction_max_map_width=");
            // Both restriction entries are always written with the value 0.
            osw.write(IntegerJava.ToString(0));
            osw.write(sep);

            osw.write("restriction_max_map_height=");
            osw.write(IntegerJava.ToString(0));
            osw.write(sep);

            osw.write("applicationid=");
            osw.write(getApplicationId());
            osw.write(sep);

            // BuildInfo writes its own entries using the same separator.
            osw.write(BuildInfo.getInfoProperties(sep));

            // ------------------------------------
            try
            {
                // Each name in mPropertyNames is looked up on the platform and written as
                // name=value. A null result appears as an empty value, since C# string
                // concatenation treats null as empty.
                for (int i = 0; i < mPropertyNames.Length; i++)
                {
                    string name = mPropertyNames[i];
                    string prop = valderen.platform.Platform.Instance.getProperty(name);
                    osw.write(name + "=" + prop + sep);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public static string getNavbrInfoString()
        {
            return getNavbrInfoString("@");
        }

        public static string getNavbrInfoString(string sep)
        {
            try
            {
                // The info is built in memory. save writes through the writer, flush pushes
                // buffered characters into the byte buffer, and only then are the bytes turned
                // into a string.
                ByteArrayOutputStream baos = new ByteArrayOutputStream();
                OutputStreamWriter osw = new OutputStreamWriter(baos);
                new NavBrowserInfoPublisher().save(osw, sep);
                osw.flush();
                return StringJava.createString(baos.toByteArray());
            }
            catch (Exception e)
            {
                // On any failure the returned text is the exception message instead of info
                // entries, so callers receive a string either way.
                return e.Message;
            }
        }

        // ---- ---- ---- ----
        // writes navbr.info
        public virtual void save()
        {
            // The copy in the application directory passes true, so the stored version property is
            // updated. On Android a second copy goes to the ape directory and leaves that property
            // alone.
            writeNavbrInfo(Application.getInstance().getDirectory(NavBrowserDirectoryManager.DIR_APP), true);
            if (valderen.platform.Platform.Instance.isAndroid())
            {
                writeNavbrInfo(Application.getInstance().getApeDirectory(NavBrowserDirectoryManager.DIR_APP), false);
            }
        }

        // ---- ---- ---- ----
        public virtual void writeNavbrInfo(string destinationFolder, bool writeProperty)
        {
            // The FileIo base opens the file for writing; process below receives the output
            // stream to write into.
            new SaveNavBrowserInfoIo(FileIo.combinePath(destinationFolder, "navbr.info"), FileIo.MODE_WRITE, writeProperty, this).process();
        }

        // ---- ---- ---- ----

        public static void requestPublishInfo()
        {
            // Each request constructs a new publisher, which refreshes mDeviceId before writing.
            new NavBrowserInfoPublisher().save();
        }

        /// <summary>
        /// Writes the navbr.info file through the FileIo base. process fills the output stream with
        /// newline-separated entries.
        /// </summary>
        public class SaveNavBrowserInfoIo : FileIo
        {
            public SaveNavBrowserInfoIo(string p0, bool writeProperty, NavBrowserInfoPublisher This_xx_NavBrowserInfoPublisher_0) : base(p0)
            {
                this.writeProperty = writeProperty;
                this.This_xx_NavBrowserInfoPublisher_0 = This_xx_NavBrowserInfoPublisher_0;
            }

            public SaveNavBrowserInfoIo(string p0, int p1, bool writeProperty, NavBrowserInfoPublisher This_xx_NavBrowserInfoPublisher_0) : base(p0, p1)
            {
                this.writeProperty = writeProperty;
                this.This_xx_NavBrowserInfoPublisher_0 = This_xx_NavBrowserInfoPublisher_0;
            }

            public SaveNavBrowserInfoIo(string p0, int p1, int p2, bool writeProperty, NavBrowserInfoPublisher This_xx_NavBrowserInfoPublisher_0) : base(p0, p1, p2)
            {
                this.writeProperty = writeProperty;
                this.This_xx_NavBrowserInfoPublisher_0 = This_xx_NavBrowserInfoPublisher_0;
            }

            public SaveNavBrowserInfoIo(string p0, int p1, object p2, bool writeProperty, NavBrowserInfoPublisher This_xx_NavBrowserInfoPublisher_0) : base(p0, p1, p2)
            {
                this.writeProperty = writeProperty;
                this.This_xx_NavBrowserInfoPublisher_0 = This_xx_NavBrowserInfoPublisher_0;
            }

            public override void process(InputStream istream, OutputStream ostream, object context)
            {
                var osw = new OutputStreamWriter(ostream);
                // The version property is set only after save and flush return without an
                // exception, so a failed write leaves the previously recorded version in place.
                This_xx_NavBrowserInfoPublisher_0.save(osw, "\n");
                osw.flush();
                if (writeProperty)
                {
                    PropertyManagerMe.getInstance().setProperty(PROPERTY_NAVBR_INFO_VERSION, IntegerJava.ToString(NAVBR_INFO_VERSION));
                }
            }

            private bool writeProperty;
            private NavBrowserInfoPublisher This_xx_NavBrowserInfoPublisher_0;
        }

        /// <summary>
        /// Same fields and process behaviour as SaveNavBrowserInfoIo.
        /// </summary>
        public class FileIo__2 : FileIo
        {
            public FileIo__2(string p0, bool writeProperty, NavBrowserInfoPublisher This_xx_NavBrowserInfoPublisher_0) : base(p0)
            {
                this.writeProperty = writeProperty;
                this.This_xx_NavBrowserInfoPublisher_0 = This_xx_NavBrowserInfoPublisher_0;
            }

            public FileIo__2(string p0, int p1, bool writeProperty, NavBrowserInfoPublisher This_xx_NavBrowserInfoPublisher_0) : base(p0, p1)
            {
                this.writeProperty = writeProperty;
                this.This_xx_NavBrowserInfoPublisher_0 = This_xx_NavBrowserInfoPublisher_0;
            }

            public FileIo__2(string p0, int p1, int p2, bool writeProperty, NavBrowserInfoPublisher This_xx_NavBrowserInfoPublisher_0) : base(p0, p1, p2)
            {
                this.writeProperty = writeProperty;
                this.This_xx_NavBrowserInfoPublisher_0 = This_xx_NavBrowserInfoPublisher_0;
            }

            public FileIo__2(string p0, int p1, object p2, bool writeProperty, NavBrowserInfoPublisher This_xx_NavBrowserInfoPublisher_0) : base(p0, p1, p2)
            {
                this.writeProperty = writeProperty;
                this.This_xx_NavBrowserInfoPublisher_0 = This_xx_NavBrowserInfoPublisher_0;
            }

            public override void process(InputStream istream, OutputStream ostream, object context)
            {
                var osw = new OutputStreamWriter(ostream);
                This_xx_NavBrowserInfoPublisher_0.save(osw, "\n");
                osw.flush();
                if (writeProperty)
                {
                    PropertyManagerMe.getInstance().setProperty(PROPERTY_NAVBR_INFO_VERSION, IntegerJava.ToString(NAVBR_INFO_VERSION));
                }
            }

            private bool writeProperty;
            private NavBrowserInfoPublisher This_xx_NavBrowserInfoPublisher_0;
        }
    }
}
