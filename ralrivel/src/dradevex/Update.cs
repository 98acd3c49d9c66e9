/*
 * Checks a server for a newer desktop version and, when the user agrees, opens the download and
 * exits the application. requestUpdate gets the component info from RalrivelServerAccess,
 * isUpdateRequired compares the local version string with the server's "version" entry through the
 * nested Version class, and any missing data is thrown as an exception that requestUpdate catches
 * and logs without telling the user. ExitRequired is set just before the exit is requested.
 */
using System;
using dradevex.gui;
using System.Windows.Forms;
using System.Diagnostics;
using dradevex.net;
using valderen.cs.ralrivel.pc;
using System.Collections;
using System.Threading;

namespace dradevex
{
    public class Update
    {
        /// <summary>
        /// Static and shared; this class only ever sets it to true, right before Ralrivel.exit() in
        /// requestUpdate.
        /// </summary>
        public static bool ExitRequired = false;
        private class Version
        {
            public int Major { get { return parts[0]; } }
            public int Minor { get { return parts[1]; } }
            public int Fix { get { return parts[2]; } }
            public int Build { get { return parts[3]; } }

            /// <summary>
            /// Always four slots, so a component that is missing or not numeric stays 0.
            /// </summary>
            int[] parts = new int[4];

            public Version(string str)
            {
                // For example "2.1" gives 2,1,0,0 and "2.x.3" gives 2,0,3,0; a fifth part and any
                // beyond it are ignored.
                string[] subParts = StringEx.split(str, ".");
                for (int i = 0; i < parts.Length && i < subParts.Length; i++)
                {
                    try
                    {
                        // A FormatException or OverflowException is swallowed, leaving that slot
                        // at 0.
                        parts[i] = Convert.ToInt32(subParts[i]);
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            /// <summary>
            /// True only if v1 is strictly lower, comparing Major, Minor, Fix, Build in turn; for
            /// example 2.1.9 against 2.2.0 gives true at Minor.
            /// </summary>
            public static bool firstIsSmaller(Version v1, Version v2) //is v1 to be changed to v2
            {
                // Both arrays always have four entries, so the indexing cannot run past v2.
                for (int i = 0; i < v1.parts.Length; i++)
                {
                    if (v1.parts[i] < v2.parts[i]) return true;
                    if (v1.parts[i] > v2.parts[i]) return false;
                }
                // Reached only when all four parts are equal.
                return false;
            }
        }


        /// <summary>
        /// Always returns false; any failure, including a missing server version, is only logged
        /// without showing the user.
        /// </summary>
        public static bool requestUpdate(bool update_desktop, bool showMessageBoxAtTheEnd)
        {
            try
            {
                RalrivelServerAccess server = new RalrivelServerAccess();
                // With update_desktop false nothing is checked or shown.
                if (update_desktop)
                {
                    string info_str;
                    // isUpdateRequired throws when server or local data is missing; the catch
                    // below then only logs it.
                    if (isUpdateRequired(server, "ralrivel_desktop", out info_str))
                    {
                        string ask_str = "<b>Es ist eine neuere Version des ape@map Desktop verfügbar.</b><br><br>" +
                        info_str + "<br><br><a href=\"http://mapvendor.example/cms/index.php?page=releasenotesdesktop\" target=\"info\">Liste der neuen Features</a>" +  
                        "<br><br>Willst du deine Version aktualisieren?" +
                        "<br><br>(Beim Update wird der ape@map Desktop beendet und der Download der neuen Version in deinem Webbrowser gestartet.)";
                        if (AmMessageBox.Show(ask_str, "Neue Version verfügbar", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            Process.Start("http://mapvendor.example/downloads/ralrivelSetup.exe");
                            // The pause gives the browser time to start the download before the
                            // application exits.
                            Thread.Sleep(3000);
                            // Set before exit so the flag is already true while the exit runs.
                            ExitRequired = true;
                            Ralrivel.exit();
                        }
                    } else
                    {
                        // info_str is always assigned here, because the out parameter is set
                        // before isUpdateRequired returns normally.
                        if(showMessageBoxAtTheEnd) {
                            AmMessageBox.Show("Kein Update erfoderlich.\n\n" + info_str);
                        }
                    }
                }
            }

            catch (Exception e)
            {
                Log.logErrorNoUi("Update Fehlgeschlagen! " + e);
            }

            return false;
        }

        /// <summary>
        /// Check if update is requested for given component .
        /// </summary>
        private static bool isUpdateRequired(RalrivelServerAccess server, string component_name, out string version_info_str)
        {
            // A null table means the server has no entry for this component, which is turned into
            // an exception.
            Hashtable serverInfo = server.getComponentInfo(component_name);
            if (serverInfo == null) throw new Exception("(1) No online version available for component \"" + component_name + "\"!");

            // A value that is not a string would throw InvalidCastException, which also ends up in
            // requestUpdate's catch.
            string serverVersion = (string)serverInfo["version"];
            if (serverVersion == null) throw new Exception("(2) No online version available for component \"" + component_name + "\"!");

            // Only "ralrivel_desktop" is known, so any other component name throws here.
            string curVersion = getCurrentComponentVersion(component_name);
            if (curVersion == null) throw new Exception("No current version available for component \"" + component_name + "\"!");

            version_info_str = "Aktuelle Version: " + curVersion + "\nNeueste Version: " + serverVersion;

            // For example current "2.1.9" against server "2.2.0" returns true, while "2.2.0"
            // against "2.2.0" returns false.
            return Update.isUpateRequired(curVersion, serverVersion);
        }

        private static bool isUpateRequired(string act_version, string server_version)
        {
            Version v_act = new Version(act_version);
            Version v_server = new Version(server_version);

            // Equal versions return false, so no update is offered.
            return Version.firstIsSmaller(v_act, v_server); //currentVersion can be equal, thats not an error
        }

        /// <summary>
        /// returns the current version of a certain component
        /// </summary>
        private static string getCurrentComponentVersion(string component_name)
        {
            // Reads the version from the GUI class, so the comparison uses whatever string it
            // holds.
            if (component_name == "ralrivel_desktop") return dradevex.gui.Ralrivel.Version;

            return null;
        }
    }
}
