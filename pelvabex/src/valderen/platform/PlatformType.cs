/*
 * Lists four platforms: Android, iPhone, Web and Pc.
 */
namespace valderen.platform {

	public enum PlatformType {
		Android,
		iPhone,
		Web,
		Pc
	};
}
