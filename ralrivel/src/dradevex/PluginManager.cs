/*
 * Finds public, non-abstract classes implementing dradevex.INamedLocationProvider in the
 * plugins\net folder, the entry assembly and lanvovo_sdk.dll, and records each as a
 * TypeDescription. The singleton's constructor first tries the text cache. It accepts the cache
 * only when every assembly to check is listed with the same last write time in whole seconds and
 * the number of cached assemblies equals the number checked. Otherwise it rescans all assemblies
 * and rewrites the cache. Queries filter the descriptions by interface name and file extension.
 * getNamedLocationProvider chooses a provider for a file by its extension, trying to open the file
 * when the extension does not settle it.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using dradevex;


namespace dradevex
{
    /// <summary>
    /// Finds classes implementing dradevex.INamedLocationProvider and keeps their descriptions,
    /// cached in a text file so assemblies need not be scanned on every start.
    /// </summary>
    public class PluginManagerNet
    {
        /// <summary>
        /// Also holds entries with empty type fields for assemblies that list no provider. Their
        /// InterfaceName is not the provider interface, so interface-filtered queries skip them.
        /// </summary>
        private ArrayList mTypeDescriptions = new ArrayList();
        // Paths compare ignoring case, as on Windows, so the scan and the cache agree however
        // a path is spelt.
        private Hashtable mAssemblyHash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Created on the first me() call. That call runs the constructor, which loads the cache or
        /// scans assemblies.
        /// </summary>
        private static PluginManagerNet mInstance;

        public static PluginManagerNet me()
        {
            if (mInstance == null)
            {
                mInstance = new PluginManagerNet();
            }
            return mInstance;
        }

        /// <summary>
        /// True when any element of one array equals any element of the other, ignoring case; for
        /// example, ["PNG"] and ["jpg","png"] match. A null array on either side gives false.
        /// </summary>
        private bool matchArrays(string[] arr1, string[] arr2)
        {
            if (arr1 == null || arr2 == null)
            {
                return false;
            }

            foreach (string s1 in arr1)
            {
                foreach (string s2 in arr2)
                {
                    if (s1.ToLower() == s2.ToLower())
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// A null interface_name or null file_ext drops that filter. Results keep the order of
        /// mTypeDescriptions.
        /// </summary>
        public TypeDescription[] getTypeDescriptors(string interface_name, string[] file_ext)
        {
            ArrayList lAr = new ArrayList();
            foreach (TypeDescription desc in mTypeDescriptions)
            {
                if (interface_name == null || interface_name == desc.InterfaceName)
                {
                    if (file_ext == null || matchArrays(file_ext, desc.FileExtentions))
                    {
                        lAr.Add(desc);
                    }
                }
            }

            TypeDescription[] ret = new TypeDescription[lAr.Count];
            for (int i = 0; i < lAr.Count; i++)
            {
                ret[i] = (TypeDescription)lAr[i];
            }
            return ret;
        }

        /// <summary>
        /// Wraps each description found for the provider interface in a
        /// TypeDescription_INamedLocationProvider, index by index.
        /// </summary>
        public TypeDescription_INamedLocationProvider[] getNamedLocationProviders(string[] file_ext)
        {
            TypeDescription[] lArr = getTypeDescriptors("dradevex.INamedLocationProvider", file_ext);

            TypeDescription_INamedLocationProvider[] ret = new TypeDescription_INamedLocationProvider[lArr.Length];
            for (int i = 0; i < ret.Length; i++)
            {
                ret[i] = new TypeDescription_INamedLocationProvider(lArr[i]);
            }
            return ret;
        }

        public TypeDescription_INamedLocationProvider[] getNamedLocationProviders()
        {
            return getNamedLocationProviders(null);
        }
        
        /// <summary>
        /// The extension is taken without its dot and lowercased; a file name without an extension
        /// gives an empty extension.
        /// </summary>
        public TypeDescription_INamedLocationProvider getNamedLocationProvider(string file_name)
        {
            string ext = Path.GetExtension(file_name).TrimStart('.').ToLower();

            TypeDescription_INamedLocationProvider[] lArr = getNamedLocationProviders(new string[] { ext });
            // A single provider claiming the extension is returned without opening the file to check it.
            if (lArr.Length == 1)
            {
                return lArr[0];
            }
            if (lArr == null || lArr.Length == 0)
            {
                // using all possible
                lArr = getNamedLocationProviders(null);
            }

            // if more than one possible, try them all
            foreach (TypeDescription_INamedLocationProvider desc in lArr)
            {
                // only return descriptors where the open is succeeded 
                try
                {
                    // A provider counts as matching when it can open the file and read a first
                    // entry from it without throwing; the first such one wins.
                    using (INamedLocationProvider prov = desc.create(file_name))
                    {
                        if (prov.moveNext() != null) return desc;
                    }
                }
                catch (Exception) { }
            }

            // fallback: no type possible
            return null;
        }


        /// <summary>
        /// Returns every file in the plugin folder, not only dlls, followed by the entry assembly
        /// and lanvovo_sdk.dll. The array is two longer than the folder listing. When the folder is
        /// missing, only those last two are returned.
        /// </summary>
        private string[] getAssembliesToInvestigate()
        {
            string[] lDlls = new string[0];
            string pluginPath = getPluginPath();
            if (Directory.Exists(pluginPath))
            {
                lDlls = Directory.GetFiles(pluginPath);
            }

            string[] lRet = new string[lDlls.Length + 2];

            int i = 0;
            for (; i < lDlls.Length; i++)
            {
                lRet[i] = lDlls[i];
            }
            
            lRet[i] = System.Reflection.Assembly.GetEntryAssembly().Location; // lanvovo-dll
            // The sdk path is built next to the executable whether or not the file exists there.
            lRet[i + 1] = Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "lanvovo_sdk.dll"); //sdk-dll
            return lRet;
        }


        private static string getNetAssemblyListFileName()
        {
            // The cache is kept in the application directory, apart from the plugins.
            return Path.Combine(Properties.inst().getAppDirectory(), "lanvovo_plugins.txt");
        }
        
        private static string getPluginPath()
        {
            string path = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            // Backslash separator, so the path is Windows-style.
            return Path.Combine(path, "plugins\\net");
        }

        /// <summary>
        /// Full rescan. Each assembly that fails to load is logged with a message box and skipped,
        /// so the others still register. Then each description is written as one ToString line. A
        /// failed write is logged without UI and leaves the in-memory list as it is.
        /// </summary>
        private void loadTypeDescriptions()
        {
            mTypeDescriptions.Clear();
            mAssemblyHash.Clear();

            string[] lDlls = getAssembliesToInvestigate();

            foreach (string dll in lDlls)
            {
                try
                {
                    loadAssembly(dll);
                }
                catch (Exception e)
                {
                    Log.logErrorUi("Loading .NET Pluging \"" + Path.GetFileName(dll) + "\" failed!\n\n" + e.Message);

                }
            }

            try
            {
                using (StreamWriter sw = new StreamWriter(getNetAssemblyListFileName()))
                {
                    foreach (TypeDescription td in mTypeDescriptions)
                    {
                        sw.WriteLine(td.ToString());
                    }
                }
            }
            catch (Exception exc)
            {
                Log.logErrorNoUi("Writing: " + getNetAssemblyListFileName() + " failed!\n" + exc.ToString());
            }
        }

        /// <summary>
        /// Returns false on any exception, such as a missing cache file or a malformed line, so the
        /// constructor falls back to a full scan. That scan clears the partly filled lists again.
        /// </summary>
        private bool loadTypeDescriptionsFast()
        {
            try
            {
                mTypeDescriptions.Clear();
                mAssemblyHash.Clear();

                using (StreamReader sr = new StreamReader(getNetAssemblyListFileName()))
                {
                    string line = null;
                    while ((line = sr.ReadLine()) != null)
                    {
                        TypeDescription td = new TypeDescription(line);
                        mTypeDescriptions.Add(td);

                        // When several lines share an assembly, the first line's date is kept.
                        if (mAssemblyHash[td.AssemblyName] == null)
                        {
                            mAssemblyHash.Add(td.AssemblyName, td.AssemblyDate);
                        }

                    }
                }

                string[] lDlls = getAssembliesToInvestigate();

                foreach (string dll in lDlls)
                {
                    // Dates are compared as whole seconds, the same conversion used when storing.
                    // For example, 637000000001234567 ticks / 10000000 gives 63700000000, so the
                    // fraction is dropped.
                    long last = File.GetLastWriteTime(dll).Ticks/TimeSpan.TicksPerSecond;
                    // The lookup ignores case because the hash was built with OrdinalIgnoreCase.
                    object o = mAssemblyHash[dll];
                    if (o == null)
                    {
                        Log.logErrorNoUi("Dll not known! " + dll);
                        return false;
                    }
                    long last0 = (long)o;
                    if (last != last0)
                    {
                        return false;

                    }
                }

                // A cached assembly that is no longer present leaves the counts unequal and forces
                // a rescan.
                if (mAssemblyHash.Count != lDlls.Length)
                {
                    return false;
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        private PluginManagerNet()
        {
            // The cache is tried first; the slow reflection scan runs only when it is rejected.
            if (!loadTypeDescriptionsFast())
            {
                loadTypeDescriptions();
            }
        }

        /// <summary>
        /// TypeFilter callback that matches by full name, so any interface with that name counts,
        /// whichever assembly defines it.
        /// </summary>
        private static bool filterType(Type type, object criteria)
        {
            string typename = (string)criteria;
            return type.FullName == typename;
        }

        private static bool implementsInterface(Type type, string if_name)
        {
            Type[] ifs = type.FindInterfaces(new TypeFilter(filterType), if_name);
            // FindInterfaces returns every implemented interface that passes the filter; exactly
            // one match is required.
            return ifs.Length == 1;
        }

        /// <summary>
        /// The date is the assembly file's last write time in whole seconds. getPluginDescription
        /// and getPluginFileExtentions are found by name and invoked without an instance or
        /// arguments, so they must be static. A missing method leaves its field null.
        /// </summary>
        private static TypeDescription getTypeDescription(Type type)
        {
            TypeDescription ret = new TypeDescription();
            ret.AssemblyName = type.Assembly.Location;
            ret.AssemblyDate = File.GetLastWriteTime(ret.AssemblyName).Ticks / TimeSpan.TicksPerSecond;
            ret.TypeName = type.FullName;

            MethodInfo mi = type.GetMethod("getPluginDescription");
            if (mi != null)
            {
                // static method
                ret.Description = (string)mi.Invoke(null, null);
            }
            mi = type.GetMethod("getPluginFileExtentions");
            if (mi != null)
            {
                // static method
                ret.FileExtentions = (string[])mi.Invoke(null, null);
            }

            return ret;
        }

        private void loadAssembly(string file)
        {
            Assembly assembly;
            // A null path loads the entry assembly instead of a file.
            if (file == null)
            {
                assembly = System.Reflection.Assembly.GetEntryAssembly();
            }
            else
            {
                assembly = Assembly.LoadFile(file);
            }

            // Errors from loading or GetTypes propagate to loadTypeDescriptions, which logs them.
            Type[] types = assembly.GetTypes();

            foreach (Type type in types)
            {
                if (type.IsPublic && type.IsClass && !type.IsAbstract)
                {
                    string inamedlocationprovider_name = "dradevex.INamedLocationProvider";
                    if (implementsInterface(type, inamedlocationprovider_name))
                    {
                        TypeDescription desc = getTypeDescription(type);
                        // Providers without a description are not listed, but their assembly is
                        // still recorded in the hash below.
                        if (desc.Description != null)
                        {
                            desc.InterfaceName = inamedlocationprovider_name;
                            mTypeDescriptions.Add(desc);
                        }
                        if (mAssemblyHash[desc.AssemblyName] == null)
                        {
                            mAssemblyHash.Add(desc.AssemblyName, desc.AssemblyDate);
                        }
                    }
                }
            }

            // An assembly that lists no provider is listed with empty type fields, so that the
            // cache check knows it on the next start.
            foreach (TypeDescription td in mTypeDescriptions)
            {
                if (td.AssemblyName == file) return;
            }
            mTypeDescriptions.Add(new TypeDescription() { AssemblyName = file, AssemblyDate = File.GetLastWriteTime(file).Ticks / TimeSpan.TicksPerSecond });
        }

        /// <summary>
        /// Builds a file dialog filter with one "Description (*.ext)|*.ext" pair per extension,
        /// joined by "|". For example, "Tracks" with ["gpx","xml"] gives "Tracks
        /// (*.gpx)|*.gpx|Tracks (*.xml)|*.xml". Null descriptors and null extension arrays are
        /// skipped, and empty input gives "".
        /// </summary>
        public static string getFileDialogExtentions(TypeDescription_Xxx[] descs)
        {
            string ret = "";

            foreach (TypeDescription_Xxx desc in descs)
            {
                if (desc != null && desc.getFileExtentions() != null)
                {
                    foreach (string ext in desc.getFileExtentions())
                    {
                        if (ret != "")
                        {
                            ret += "|";
                        }
                        ret += desc.getDescription() + " (*." + ext + ")|*." + ext;
                    }
                }
            }

            return ret;
        }
    }

    /// <summary>
    /// One cache line: six fields separated by ';', with the extensions inside the fifth separated
    /// by ','.
    /// </summary>
    public class TypeDescription
    {
        public string AssemblyName;
        /// <summary>
        /// Last write time of the assembly file in whole seconds, compared against the file on each
        /// start.
        /// </summary>
        public long AssemblyDate;
        public string TypeName;
        public string Description;
        public string[] FileExtentions;
        public string InterfaceName;

        public TypeDescription()
        { }

        public TypeDescription(string str)
        {
            FromString(str);
        }

        /// <summary>
        /// Null fields become empty text, so a null Description or InterfaceName reads back as ""
        /// from the cache.
        /// </summary>
        public override string ToString()
        {
            string ext = "";
            if (FileExtentions != null)
            {
                foreach (string ex in FileExtentions)
                {
                    if (ext != "")
                    {
                        ext += ",";
                    }
                    ext += ex;
                }
            }

            return AssemblyName + ";" + AssemblyDate.ToString() + ";" + TypeName + ";" + Description + ";" + ext + ";" + InterfaceName;
        }

        /// <summary>
        /// Needs at least six fields, and the second must parse as a number; otherwise it throws,
        /// which loadTypeDescriptionsFast catches. Empty extension text yields one empty entry, not
        /// null.
        /// </summary>
        public void FromString(string str)
        {
            string[] arr = str.Split(';');
            AssemblyName = arr[0];
            AssemblyDate = Convert.ToInt64(arr[1]);
            TypeName = arr[2];
            Description = arr[3];
            FileExtentions = arr[4].Split(',');
            InterfaceName = arr[5];
        }

    }


    
}
