/*
 * Gathers diagnostic data into one zip for support and points the user to it. sendInfo closes the
 * log files, asks the user to connect the phone, then runs collectHandyInfo as a background task
 * behind a wait message. collectHandyInfo rebuilds a scratch phonesinfo folder under the app
 * directory and fills it with a WPD device dump, a system and installation report, filtered copies
 * of each detected device root with a file listing, and two log files. It then zips the folder
 * into info/phonesinfo.zip and deletes the scratch folder. Any exception on the way is reported
 * through LogError and yields null, so no zip is offered.
 */
using System;
using System.IO;
using dradevex.Directories;
using dradevex.gui;
using valderen.cs.ralrivel.pc;
using System.Collections;
using dradevex.net;
using Microsoft.Win32;
using ShellLib;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using valderen.fileaccess;

namespace dradevex
{
    class LogFileSender
    {
        /// <summary>
        /// Suffix patterns used by copyDirectoryWithCertainFiles; a device file is copied when any
        /// one of them matches its bare file name, not its full path.
        /// </summary>
        private static Regex[] mFilePatterns = new Regex[] { new Regex(".mf$"), new Regex(".info$"), new Regex(".txt$"), new Regex(".ini$"), new Regex(".lic$") };

        public static void sendInfo()
        {
            // Closes the log files before collection starts; the package later includes copies of
            // amgui.log and mdev.log from the app directory.
            lanvovo.logCloseAllFiles();

            string msg = "Falls du dein Handy noch nicht mit dem PC verbunden hast, verbinde es jetzt als \"Wechseldatenträger\" mit deinem PC.\n" +
                         "(Von allen angeschlossenen Handys werden die Fehlerdateien mitgeschickt)";
            // Shown before the background task starts, so the phone can be attached before
            // getConnectedHandies searches for it.
            AmMessageBox.Show(msg, "Handy mit PC verbinden", MessageBoxButtons.OK, MessageBoxIcon.Information);


            GuiTools.ExecuteBackgroundTaskWait(Ralrivel.me(), 
                "Fehlerdaten werden gesammelt, bitte um etwas Geduld, das kann etwas dauern...", 
                delegate()
                {
                    string zipFile = collectHandyInfo();
                    // Null means collection failed and LogError has already reported it, so no
                    // folder is opened and no hint is shown.
                    if (zipFile == null) return;
                    // Opens the folder that holds the zip in the shell, so the user can pick the
                    // file to send.
                    WinApi.ShellExecute(System.IntPtr.Zero, "open", Path.GetDirectoryName(zipFile), null, null, WinApi.SW_SHOWNORMAL);
                    TopMostMessageBox.Show(
                        "Bitte sende die Datei \"" + Path.GetFileName(zipFile) + "\" an support@mapvendor.example.\n\n" + zipFile,
                        "Information",MessageBoxButtons.OK);
                });
        }

        /// <summary>
        /// Writes a recursive listing of dir to a new file at dstFile and overwrites any existing
        /// file; the using block disposes the writer even if the listing throws.
        /// </summary>
        private static void createFileListing(string dir, string dstFile)
        {
            using (StreamWriter sw = new StreamWriter(dstFile))
            {
                createFileListing(dir, sw);
            }
        }

        /// <summary>
        /// Works depth first: a directory writes its own line, then lists each subdirectory
        /// completely, then its files. Anything that is not an existing directory is treated as a
        /// file, and the date shown is its creation time. If the size or date can't be read, ERR is
        /// written instead, e.g. "file: C:\x\a.ini(ERR)".
        /// </summary>
        private static void createFileListing(string dir_or_file, StreamWriter sw)
        {
            if (Directory.Exists(dir_or_file))
            {
                sw.WriteLine("dir:  " + dir_or_file);
                foreach (string dir in Directory.GetDirectories(dir_or_file))
                {
                    createFileListing(dir, sw);
                }
                foreach (string file in Directory.GetFiles(dir_or_file))
                {
                    createFileListing(file, sw);
                }
            }
            else
            {
                string sizeDate = "ERR";
                try
                {
                    FileInfo fi = new FileInfo(dir_or_file);
                    sizeDate = "Size: " + fi.Length + " Date: " + fi.CreationTime;
                }
                catch (Exception)
                {
                }

                sw.WriteLine("file: " + dir_or_file + "(" + sizeDate + ")");
            }
        }

        /// <summary>
        /// Dumps every WPD root with its recursive file list into destFile and adds the text of any
        /// file whose path contains navbr.info. Errors are caught at three levels. A failing file
        /// is skipped silently, a failing root writes one error line and the loop moves on, and a
        /// failure while getting the roots writes ERROR. The closing rule line is written in every
        /// case.
        /// </summary>
        private static void writeWpdDeviceInfo(string destFile)
        {
            using (StreamWriter sw = new StreamWriter(destFile))
            {
                try
                {
                    sw.WriteLine("Write WPD Device Info");
                    sw.WriteLine("=====================");
                    WpdFileAccess fa = new WpdFileAccess(null);
                    fa.getRoots().ForEach(r =>
                        {
                            try
                            {
                                sw.WriteLine("[" + r.Name + "]");
                                sw.WriteLine("-----------------------");
                                var files = fa.getFileListRecursive(r.Name, null, 8, null);
                                files.ForEach(new Action<FileEntry>(f =>
                                {
                                    sw.WriteLine(" f: " + f.FullPathName);
                                    try
                                    {
                                        if (f.FullPathName.IndexOf("navbr.info") >= 0)
                                        {
                                            sw.WriteLine("*** navbr.info content:");
                                            // The file is first fetched to a local temp file,
                                            // because its content is then read with an ordinary
                                            // StreamReader.
                                            string dst = fa.downloadFileToTempfile(f.FullPathName);
                                            using (StreamReader r1 = new StreamReader(dst))
                                            {
                                                string content = r1.ReadToEnd();
                                                sw.WriteLine(" Content:\n" + content);
                                            }
                                        }
                                    }
                                    catch (Exception)
                                    {

                                    }
                                }));
                            }
                            catch (Exception xe)
                            {
                                sw.WriteLine("Accessing Root \"" + r + "\" " + xe);
                            }
                        });
                }
                catch (Exception e)
                {
                    sw.WriteLine("ERROR: " + e);
                }
                sw.WriteLine("=====================");
            }
        }


        private static string getAppDirectory()
        {
            return Properties.inst().getAppDirectory();
        }

        private static string getAppDirectoryDirect()
        {
            Registry.GetValue("HKEY_CURRENT_USER\\Software\\valderen", "folder", null);
            return "";
        }

        private static void LogError(string data, Exception e)
        {
            Log.logErrorUi("Beim Erstellen der Fehler-Informationen ist ein Fehler aufgetreten!\n", e);
        }

        /// <summary>
        /// Returns the path of the finished zip, or null on any failure. The scratch folder is also
        /// deleted at the start, so a folder left behind by an earlier failed run doesn't end up in
        /// the new zip.
        /// </summary>
        private static string collectHandyInfo()
        {
            try
            {
                string appDir = getAppDirectory();
                // This call can loop on Yes/No prompts until a device is found or the user
                // declines. An empty array only means that no device folders are added.
                IApemapDevice[] devs = getConnectedHandies();

                int idx = 0;
                string srcDir = Path.Combine(appDir, "phonesinfo"); //phonesinfo is source from where the zip is generated ( so dont rename it )
                string infoDir = Path.Combine(appDir, "info"); //info files are copied int phonesinfo ( so dont rename it )
                if (!Directory.Exists(infoDir)) Directory.CreateDirectory(infoDir);
                string dstFile = Path.Combine(infoDir, "phonesinfo.zip");

                //create tempory source-"directory"
                if (Directory.Exists(srcDir)) ShellFileOperation.delete(IntPtr.Zero, srcDir, "Lösche existierende phonesinfo");
                // The folder must exist before wpd.txt and SystemInfo.txt are written into it.
                Directory.CreateDirectory(srcDir);
                writeWpdDeviceInfo(Path.Combine(srcDir, "wpd.txt"));


                using (StreamWriter sw = new StreamWriter(Path.Combine(srcDir, "SystemInfo.txt")))
                {
                    sw.WriteLine(dradevex.Analysis.ApemapSystemInfo.GetInfo());


                    //check ralrivel installations
                    try
                    {
                        sw.WriteLine("");
                        sw.WriteLine("Geogrid Installations: ");
                        ArrayList installations = GeogridInstall.getInstalled();
                        // If getInstalled returns null, only the heading is written. If
                        // ralrivel.dll is missing, the name and dir lines are still written and
                        // only the info line is left out.
                        if (installations != null) foreach (GeogridInstallation item in installations)
                        {
                            string file = Path.Combine(item.getPath(), "ralrivel.dll");
                            sw.WriteLine("Installation: " + item.getName());
                            sw.WriteLine("  dir: " + item.getPath());
                            if (File.Exists(file))
                            {
                                sw.WriteLine("  info:" + dradevex.Analysis.ApemapSystemInfo.GetFileInfo(file));
                            }
                        }
                    } catch(Exception e)
                    {
                        sw.WriteLine("ERROR: " + e);
                    }
                }


                foreach (IApemapDevice dev in devs)
                {
                    // Devices get the folders navbr0, navbr1, … in the order they are returned, so
                    // files from several phones don't overwrite each other.
                    string dstDir = Path.Combine(srcDir, "navbr" + idx);
                    // This call also creates dstDir, because level 4 is above 0; the
                    // CreationInfo.txt writer below depends on that folder existing.
                    copyDirectoryWithCertainFiles(dev.getRootDir(), dstDir, 4, mFilePatterns);

                    using (StreamWriter sw = new StreamWriter(Path.Combine(dstDir, "CreationInfo.txt")))
                    {
                        sw.WriteLine("Sourcedirectory:     " + dev.getRootDir());
                        sw.WriteLine("Destinationdirectory:" + dstDir);
                        sw.WriteLine("Date:                " + DateTime.Now);
                        sw.WriteLine("");
                        sw.WriteLine("Files:");
                        createFileListing(dev.getRootDir(), sw);
                    }
                    idx++;
                }

                // Removes the zip from an earlier run before zipDirectory writes the new one.
                if (File.Exists(dstFile)) File.Delete(dstFile);
                string AmGuiFile = Path.Combine(appDir, "amgui.log");
                string MdevFile = Path.Combine(appDir, "mdev.log");

                //copy files
                string amGuiSrcFile = Path.Combine(srcDir, Path.GetFileName(AmGuiFile));
                if (File.Exists(amGuiSrcFile)) File.Delete(amGuiSrcFile);
                // File.Copy throws if amgui.log is absent, and the catch then ends the whole
                // collection with null; the same holds for mdev.log below.
                File.Copy(AmGuiFile, amGuiSrcFile);

                string mdevSrcFile = Path.Combine(srcDir, Path.GetFileName(MdevFile));
                if (File.Exists(mdevSrcFile)) File.Delete(mdevSrcFile);
                File.Copy(MdevFile, mdevSrcFile);

                XZip.zipDirectory(srcDir, dstFile);

                //remove temporary directory
                if (Directory.Exists(srcDir)) ShellFileOperation.delete(IntPtr.Zero, srcDir, "Lösche existierende phonesinfo");

                // Returns the path only if zipDirectory actually produced the file.
                if (File.Exists(dstFile)) return dstFile;
            }
            catch (Exception e)
            {
                LogError("Beim Erstellen der Fehler-Informationen ist ein Fehler aufgetreten!\n", e);
            }
            return null;
        }

        /// <summary>
        /// Searches again after each empty result for as long as the user answers Yes; answering No
        /// returns the empty array, and the package is then built without phone data.
        /// </summary>
        private static IApemapDevice[] getConnectedHandies()
        {
            IApemapDevice[] rootdirs = ApemapDriveManagement.getApemapDirectories(ApemapDriveManagement.SearchMode.eNavbr);
            while (rootdirs.Length == 0)
            {
                string msg = "Es wurden keine angeschlossenen Handys mit installiertem ape@map gefunden.\n\n" +
                             "Nocheinmal suchen? (Wenn du \"Nein\" wählst, dann werden keine Fehlerdateien vom Telefon mitgeschickt)";
                if (MessageBox.Show(msg, "Handy mit PC verbinden", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    break;
                }
                rootdirs = ApemapDriveManagement.getApemapDirectories(ApemapDriveManagement.SearchMode.eNavbr);
            }
            return rootdirs;
        }

        /// <summary>
        /// Returns true as soon as any pattern matches; an empty array matches nothing.
        /// </summary>
        private static bool checkFileAgainstRegexs(string file, Regex[] regexs)
        {
            foreach (Regex r in regexs)
            {
                if (r.Match(file).Success) return true;
            }

            return false;
        }

        /// <summary>
        /// Copies only matching files, keeps the folder tree and stops after level folders. With
        /// level 4, the root and three nested levels are copied, and the fourth nested level
        /// arrives with level 0 and returns. Every visited folder is created even if none of its
        /// files match, and existing destination files are replaced.
        /// </summary>
        private static void copyDirectoryWithCertainFiles(string srcNavbr, string dstNavbr, int level, Regex[] regexs)
        {
            if (level <= 0) return;

            if (!Directory.Exists(dstNavbr)) Directory.CreateDirectory(dstNavbr);
            foreach (string f in Directory.GetFiles(srcNavbr))
            {
                string fileName = Path.GetFileName(f);
                if (checkFileAgainstRegexs(fileName, regexs))
                {
                    string dst = Path.Combine(dstNavbr, fileName);
                    if (File.Exists(dst)) File.Delete(dst);
                    File.Copy(f, dst);
                }
            }

            foreach (string d in Directory.GetDirectories(srcNavbr))
            {
                copyDirectoryWithCertainFiles(d, Path.Combine(dstNavbr, Path.GetFileName(d)), level-1, regexs);
            }
        }
    }

}
