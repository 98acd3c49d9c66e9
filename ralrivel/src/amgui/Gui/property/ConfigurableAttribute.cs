/*
 * Per-property display options: Password masks text input, and AsTabPages shows child groups as
 * tabs.
 */
using System;


namespace amgui.Gui.property
{
    public class ConfigurableAttribute : Attribute
    {
        public string Name { get; set; }

        public bool AsTabPages { get; set; }

		public Type UserActionHostType { get; set; }

        public bool Password { get; set; }
    }
}
