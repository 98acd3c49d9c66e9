/*
 * String-keyed property store: set and get values as string, int or bool with an optional default,
 * register type information with a default value, and dump all properties as one string.
 */
using java.lang;

namespace shared.valderen.util {
    public interface IPropertyManager {
        void setProperty(string name, string value);

        string getProperty(string name);

        int getPropertyInt(string name);

        bool getPropertyBool(string name);

        bool getPropertyBool(string name, bool defaultValue);

        void setPropertyTypeInfo(string name, string default_value, PropertyTypeInfo type_info);

        string getAllProperties();
    }
}
