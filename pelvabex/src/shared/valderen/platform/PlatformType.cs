/*
 * Enumerates the platforms the code distinguishes: Android, iPhone, Web and Pc.
 */
namespace shared.valderen.platform {
    public enum PlatformType {
        Android,
        iPhone,
        Web,
        Pc
    }
}
