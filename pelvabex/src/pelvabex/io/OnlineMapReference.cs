using shared.valderen.util;
using shared.valderen.web;

namespace pelvabex.io {
	/// <summary>
	/// An online map that the content server's properties offer: the address of its map file and
	/// whether it is loaded only as an update of a map an installation has already. The properties
	/// list them like the maps, numbered from 0 up to the first gap: online_map_url0,
	/// online_map_update_only0 (true/false), online_map_url1, ...
	/// </summary>
	public class OnlineMapReference : java.lang.ObjectJava {
		public const string KEY_URL = "online_map_url";
		public const string KEY_UPDATE_ONLY = "online_map_update_only";
		public const int MAX_COUNT = 100;

		private string url;
		private bool updateOnly;

		public OnlineMapReference(string url, bool updateOnly) {
			this.url = url;
			this.updateOnly = updateOnly;
		}

		/// <summary>
		/// All online maps the properties list, in their order.
		/// </summary>
		public static VectorNS<OnlineMapReference> getAll(MyHashtable properties) {
			VectorNS<OnlineMapReference> ret = new VectorNS<OnlineMapReference>();
			for (int c = 0; c < MAX_COUNT; c++) {
				string url = properties.getString(KEY_URL + c);
				if (url.Length == 0) {
					break;
				}
				ret.addElement(new OnlineMapReference(url, properties.getBool(KEY_UPDATE_ONLY + c)));
			}
			return ret;
		}

		public virtual string getUrl() {
			return url;
		}

		public virtual bool isUpdateOnly() {
			return updateOnly;
		}

		/// <summary>
		/// The map's name: its file name without extension, which names its folder among the
		/// maps as well.
		/// </summary>
		public virtual string getName() {
			return FileIo.getFileFromPathNoExt(new ReceivedUrl(url).getUrlNoParameters());
		}

		public override string ToString() {
			return url;
		}
	}
}
