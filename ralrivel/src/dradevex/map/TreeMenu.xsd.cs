namespace dradevex.map {
    /// <summary>
    /// Type-safe representation of a tree-menu node.
    /// </summary>
    public class TreeEntryType {
        /// <summary>
        /// Name of the image used for this node.
        /// </summary>
        public string ImageName { get; set; }

        /// <summary>
        /// Name of the descriptive HTML page.
        /// </summary>
        public string HtmlInfoPageName { get; set; }

        /// <summary>
        /// ID that follows uniqueness constraint.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Determines if instance represents a folder element.
        /// </summary>
        public bool IsFolder { get; set; }

        /// <summary>
        /// Simple type-safe constructor.
        /// </summary>
        public TreeEntryType() {}

        /// <summary>
        /// Type-safe constructor.
        /// </summary>
        public TreeEntryType(string imagename, int id, string htmlinfopage, bool isFolder) {
            this.ImageName = imagename;
            this.Id = id;
            this.HtmlInfoPageName = htmlinfopage;
            this.IsFolder = isFolder;
        }

        /// <summary>
        /// Dunno why, but if I decide to create a instance of this class, 
        /// and the ID is equal to some ID of a currently registered 
        /// description, I actually want this description.
        /// </summary>
        public override bool Equals(object obj) {
            var l_other = obj as TreeEntryType;
            if (l_other == null) return false;

            // Equality rests on Id alone, so a fresh instance with a registered Id equals that
            // registered entry even when image, page or folder flag differ.
            return this.Id == l_other.Id;
        }

        /// <summary>
        /// Hashes the Id only, matching Equals, so instances with equal Ids land in the same
        /// dictionary or set bucket.
        /// </summary>
        public override int GetHashCode() {
            return this.Id.GetHashCode();
        }

        /// <summary>
        /// Resolves contained name to the more complex type containing
        /// descriptive documents.
        /// </summary>
        public static TreeEntryType convert(TreeEntryType type) {
            // An entry whose Id is listed in AllTypes is swapped for the static instance.
            foreach (var l_type in AllTypes) {
                if (l_type.Id == type.Id)
                    return l_type;
            }

            // Unknown Ids pass through as the given instance, never null.
            return type;
        }

        /// <summary>
        /// Resolve ID to type.
        /// </summary>
        public static System.Type convertToType(int id) {
            // For auto-casting.
            foreach (var l_type in AllTypes) {
                // Map is checked before the folder test; Directory has IsFolder false and is
                // mapped to GroupEntry by Id instead.
                if (l_type.Id == id) {
                    // Some exceptions..
                    if (l_type.Id == Map.Id)
                        return typeof(MapEntry);

                    if (l_type.IsFolder || l_type.Id == Directory.Id)
                        return typeof(GroupEntry);
                }
            }

            // Reached for any Id not in AllTypes, and for listed non-folder types other than Map
            // and Directory, such as Overview.
            return typeof(TreeEntry);
        }

        // Each name becomes some described type.
        public static TreeEntryType Root = new TreeEntryType(
            imagename: "map24.png",
            id: 0,
            htmlinfopage: null,
            isFolder: true);

        /// <summary>
        /// Directory's own IsFolder is false; convertToType still treats it as a group.
        /// </summary>
        public static TreeEntryType Directory = new TreeEntryType(
            imagename: "folder24.png",
            id: 1,
            htmlinfopage: null,
            isFolder: false);

        public static TreeEntryType Map = new TreeEntryType(
            imagename: "map24.png",
            id: 2,
            htmlinfopage: null,
            isFolder: false);

        public static TreeEntryType Kompass = new TreeEntryType(
            imagename: "kompass24.png",
            id: 3,
            htmlinfopage: "map_kompass.html",
            isFolder: true);

        public static TreeEntryType Alpenverein = new TreeEntryType(
            imagename: "av24.png",
            id: 4,
            htmlinfopage: "map_av.html",
            isFolder: true);

        public static TreeEntryType Swissmap = new TreeEntryType(
            imagename: "swiss24.png",
            id: 5,
            htmlinfopage: "map_swissmap.html",
            isFolder: true);

        public static TreeEntryType Apemap = new TreeEntryType(
            imagename: "apemap24.png",
            id: 6,
            htmlinfopage: "index.html",
            isFolder: true);

        public static TreeEntryType Overview = new TreeEntryType(
            imagename: "map24.png",
            id: 7,
            htmlinfopage: null,
            isFolder: false);

        public static TreeEntryType FreeMaps = new TreeEntryType(
            imagename: "osm24.png",
            id: 8,
            htmlinfopage: "map_osm.html",
            isFolder: true);

        public static TreeEntryType Kuemmerly = new TreeEntryType(
            imagename: "kuemmerly24.png",
            id: 9,
            htmlinfopage: "map_kuemmerly.html",
            isFolder: true);

        /// <summary>
        /// Shares image and info page with Apemap but has its own Id, so the two are never equal.
        /// </summary>
        public static TreeEntryType Online = new TreeEntryType(
            imagename: "apemap24.png",
            id: 10,
            htmlinfopage: "index.html",
            isFolder: true);

        // Keeps track of all types - may be used 
        // for quick-resolution of type instances.
        static TreeEntryType[] AllTypes = new TreeEntryType[] {
            Root, Directory, Map, Kompass, Alpenverein, Swissmap, Apemap, Overview, FreeMaps, Kuemmerly, Online
        };
    }
}
