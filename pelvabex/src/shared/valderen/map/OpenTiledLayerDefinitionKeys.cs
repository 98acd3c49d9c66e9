/*
 * Defines the property key names of a tiled layer definition as compile-time constants, so every
 * reader and writer shares one spelling for each key.
 */
using java.lang;
using System;

namespace shared.valderen.map
{
    public class OpenTiledLayerDefinitionKeys : ObjectJava
    {
        /// <summary>
        /// Each constant holds the exact key text, so changing a value changes which key is read or
        /// written, while renaming a constant does not.
        /// </summary>
        public const String PROP_NAME = "name";
        public const String PROP_NICK_NAME = "nickname";
        public const String PROP_DESCRIPTION = "description";
        public const String PROP_MIN_ZOOM = "minzoom";
        public const String PROP_MAX_ZOOM = "maxzoom";
        public const String PROP_URL = "url";
        public const String PROP_TILE_SIZE = "tilesize";
        public const String PROP_FILE = "file";
        public const String PROP_HD = "hd";
        public const String PROP_VIRTUAL_HD = "virtualHd";
        public const String PROP_MIN_ZOOM_VIRTUAL = "minzoomVirtual";
        public const String PROP_ENCRYPTION_MODE = "encryptionMode";
        public const String PROP_ALPHA_BLENDING = "alphaBlending";
        public const String PROP_BOUNDING_BOX = "boundingBox";
        public const String PROP_OVERLAY = "overlay";
        public const String PROP_LOGO = "logo";
        // folder where something is downloaded to for update purpose
        public const String PROP_NETFOLDER = "netfolder";
        public const String PROP_KEY_TPL = "keyTpl";
    }
}
