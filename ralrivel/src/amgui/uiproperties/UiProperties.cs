/*
 * Saves and restores a form's window state in the shared properties store, under a section derived
 * from the control's name. store writes the state as text, and restore parses that text back into
 * a FormWindowState. A control with no name, or an empty stored value, is silently skipped.
 */
using System;
using System.Windows.Forms;
using dradevex;

namespace amgui.uiproperties
{
    class UiProperties
    {
        public static void store(Form form)
        {
            storeValue(form, "windowstate", form.WindowState);
        }

        public static void restore(Form form)
        {
            loadValue(form, "windowstate", value => form.WindowState = toEnum<FormWindowState>(value));
        }
        /// <summary>
        /// Enum.Parse throws when the text is neither a member name nor a number valid for T, so a
        /// bad stored value surfaces as an exception in restore.
        /// </summary>
        private static T toEnum<T>(string value)
        {
            return (T) Enum.Parse(typeof (T), value);
        }

        private static void loadValue(Control target, string name, Action<string> result)
        {
            string value = loadValue(target, name);
            if (string.IsNullOrEmpty(value))
                return;
            result(value);
        }

        private static string loadValue(Control target, string name)
        {
            string sectionName = getSectionName(target);
            if (string.IsNullOrEmpty(sectionName))
                return "";

            return dradevex.Properties.inst().getString(sectionName, name);
        }

        private static void storeValue(Control target, string name, object value)
        {
            string sectionName = getSectionName(target);
            if (string.IsNullOrEmpty(sectionName))
                return;

            dradevex.Properties.inst().setString(sectionName, name, value.ToString());
        }

        private static string getSectionName(Control control)
        {
            if (control == null || string.IsNullOrEmpty(control.Name))
                return "";

            // A form named MainForm maps to the section "ui-mainform".
            return "ui-" + control.Name.ToLower();
        }
    }
}
