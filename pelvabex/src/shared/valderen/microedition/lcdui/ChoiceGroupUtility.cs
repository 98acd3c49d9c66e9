/*
 * Saves and restores a choice group's selection as one string in the app's property manager.
 * getFlagsPropertys encodes the selection and setFlagsPropertys decodes it. storePropertys and
 * loadPropertys wrap those around the property write or read, printing any exception instead of
 * passing it on. The string is "F" plus one '1' or '0' per element when getSelectedFlags reports
 * selections, otherwise "I" plus the selected index.
 */
using System;
using java.lang;
using shared.valderen.util;
using javax.microedition.lcdui;
using valderen.util;

namespace shared.valderen.microedition.lcdui
{
    public class ChoiceGroupUtility : java.lang.ObjectJava
    {
        /// <summary>
        /// Searches in order with an exact Equals on each element's text. Returns the first
        /// matching index, or -1 when nothing matches or the group is empty.
        /// </summary>
        public static int getIndexFromString(ChoiceGroup cg, string str)
        {
            int n = cg.size();
            for (int i = 0; i < n; i++)
            {
                if (cg.getString(i).Equals(str))
                {
                    return i;
                }
            }
            return - 1;
        }

        public static void storePropertys(ChoiceGroup cg, string property)
        {
            string params_Renamed = getFlagsPropertys(cg);
            // An empty group encodes to null, so nothing is written and any stored value stays as
            // it was.
            if (params_Renamed != null)
            {
                try
                {
                    LibMain.getContext().getPropertyManager().setProperty(property, params_Renamed);
                }
                catch (System.Exception ex)
                {
                    System.ExceptionEx.printStackTrace(ex);
                }
            }
        }

        public static void loadPropertys(ChoiceGroup cg, string property)
        {
            try
            {
                string params_Renamed = LibMain.getContext().getPropertyManager().getProperty(property);
                // A missing property leaves the group's current selection as it is.
                if (params_Renamed != null)
                {
                    setFlagsPropertys(cg, params_Renamed);
                }
            }
            catch (System.Exception ex)
            {
                System.ExceptionEx.printStackTrace(ex);
            }
        }

        public static void setFlagsPropertys(ChoiceGroup cg, string bool_params)
        {
            // Strings shorter than two characters, or starting with anything other than 'F' or
            // 'I', are ignored.
            if (bool_params != null && System.StringEx.Length(bool_params) >= 2)
            {
                char c = System.StringEx.charAt(bool_params, 0);
                if (c == 'F')
                {
                    // turn multiselection on
                    if (cg.size() > 0)
                    {
                        bool[] flags = new bool[cg.size()];
                        // Character i maps to element i - 1. Example: "F10" on a three-element
                        // group gives flags {true, false, false}. Characters beyond the group's
                        // size are dropped, and elements with no character stay false.
                        for (int i = 1; i < System.StringEx.Length(bool_params); i++)
                        {
                            int index = i - 1;
                            if (index < cg.size())
                            {
                                char c1 = System.StringEx.charAt(bool_params, i);
                                flags[index] = (c1 == '1');
                            }
                        }
                        cg.setSelectedFlags(flags);
                    }
                }
                else if (c == 'I')
                {
                    // Everything after the 'I' is parsed as the index, so "I2" selects element 2.
                    int indx = StringHelper.str2int(System.StringEx.substring(bool_params, 1));
                    // turn multiselection off
                    cg.setSelectedIndex(indx, true);
                }
            }
        }

        public static string getFlagsPropertys(ChoiceGroup cg)
        {
            if (cg.size() > 0)
            {
                bool[] flags = new bool[cg.size()];
                int flagsEnabled = cg.getSelectedFlags(flags);
                StringBuffer sb = new StringBuffer();
                // Example: with three elements where the first and third are selected, the result
                // is "F101". When the count is zero, the single selected index is written instead,
                // such as "I0".
                if (flagsEnabled > 0)
                {
                    sb.append('F');
                    for (int i = 0; i < cg.size(); i++)
                    {
                        sb.append(((flags[i])?('1'):('0')));
                    }
                }
                else
                {
                    sb.append("I" + cg.getSelectedIndex());
                }
                return sb.ToString();
            }
            return null;
        }
    }
}
