/*
 * A single shared settings object wraps one DownloadSettings instance and forwards the name of
 * each changed property to Changed subscribers when the property view reports a change. It is
 * reached through me(), since the constructor is private.
 */
using System;
using System.Reflection;

namespace amgui.map {
    public class FreeMapSettings : amgui.Gui.property.IPropertyViewChanged {
        private static FreeMapSettings instance = new FreeMapSettings();

        private FreeMapSettings() {
            DownloadSettings = new DownloadSettings();
        }

        [amgui.Gui.property.Configurable(Name = "Umgang mit Download Fehlern")]
        public DownloadSettings DownloadSettings { get; set; }

        public static FreeMapSettings me() {
            return FreeMapSettings.instance;
        }

        /// <summary>
        /// The instance argument is ignored and only the property name is passed on. Nothing
        /// happens when no one is subscribed.
        /// </summary>
        public void PropertyValueChanged(object instance, PropertyInfo pi) {
            if(Changed != null) {
                Changed(pi.Name);
            }
        }

        public event Action<string> Changed;
    }

}
