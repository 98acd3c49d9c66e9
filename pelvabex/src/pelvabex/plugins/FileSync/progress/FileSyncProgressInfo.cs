/*
 * Carries one progress report: an integer level that FileSyncProgressBuffer and
 * FileSyncProgressDialog switch on, the item text to show, and a finished flag.
 */
namespace pelvabex.plugins.FileSync.progress {
	public class FileSyncProgressInfo : java.lang.ObjectJava {
		public int level;
		public string item;
		public bool finished;
		public FileSyncProgressInfo(int level, string item, bool finished) {
			this.level = level;
			this.item = item;
			this.finished = finished;
		}
		public virtual int getLevel() {
			return level;
		}
		public virtual string getItem() {
			return item;
		}
		public virtual bool isFinished() {
			return finished;
		}
	}
}
