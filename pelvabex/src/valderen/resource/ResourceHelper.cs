using System;
using shared.valderen.io;
using java.lang;
using java.io;
using System.impl;
using java.util;
using javax.microedition.lcdui;
using FileIo = pelvabex.io.FileIo;

namespace valderen.resource{
    public class ResourceHelper {

        /// <summary>
        /// Probes the root first, then /icons.
        /// </summary>
        static String[] StandardFolders = new String[] { "", "/icons" };

		public static InputStream getResourceAsStream(String resourceUrl) {
            return ResourceHelper.getResourceAsStreamInternal(resourceUrl, ResourceHelper.StandardFolders);
		}

        public static InputStream getResourceAsStreamInternal(String resourceUrl, string[] folders) {
            var res = StringEx.startsWith(resourceUrl, "res://") ? StringEx.substring(resourceUrl, 5) : resourceUrl;
            // Null or empty folders fall back to probing only the root.
            if (folders == null || folders.Length == 0)
                folders = new string[] { "" };

            foreach (var folder in folders) {
                var stream = java.lang.Class.getInstance(typeof(ResourceHelper)).getResourceAsStream(FileIo.combinePath(folder, res));
                if (stream != null)
                    return stream;
            }
            return null;
        }

		/// <summary>
		/// The single flag is ignored. Null or empty names return null; others probe only the root,
		/// with icons/ put in front of the name.
		/// </summary>
		public static InputStream getSizedResourceAsStream(String iconName, bool single) {
			if(String.IsNullOrEmpty(iconName))
                return null;
            return getResourceAsStreamInternal("res://icons/" + iconName, null);
		}

        public static Byte[] getProductResource(String productId, String contentName) {
            return FileIo.getFileData("res://products/" + productId + "_" + contentName);
		}

		/// <summary>
		/// Adds a leading slash and asks once, with no prefix stripping or folder probing.
		/// </summary>
		public static InputStream getNoneSizedResourceAsStream(String resourceName) {
            return java.lang.Class.getInstance(typeof(ResourceHelper)).getResourceAsStream("/" + resourceName);
		}

		public static int getIconSize() {
            // Scale 2.0 gives 110 and 1.0 gives 55.
            if (Canvas.ContentScaleFactor > 1.1) {
                return 110;
            }
            return 55;
		}

	}
}
