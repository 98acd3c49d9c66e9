/*
 * Loads a properties-style config file and turns its step0, step1, and later entries into an
 * ordered list of ConfigControlDataStep. The constructor calls loadProps, which reads the file
 * through LoadPropsIo. LoadPropsIo is a FileIo subclass whose process callback fills the given
 * MyHashtable from the input stream.
 */
namespace pelvabex.apps.navBrowser.config {
	using Log = shared.valderen.util.Log;
	using MyHashtable = shared.valderen.util.MyHashtable;
	using StringHelper = shared.valderen.util.StringHelper;
	using FileIo = pelvabex.io.FileIo;
	using RuntimeException = java.lang.RuntimeException;
	using InputStream = java.io.InputStream;
	using OutputStream = java.io.OutputStream;
	using Exception = System.Exception;
	public class ConfigControlData : java.lang.ObjectJava {
		private void initMembers() {
			steps = new shared.valderen.util.VectorNS<ConfigControlDataStep>();
		}
		public const string STEP_PREFIX = "step";
		public shared.valderen.util.VectorNS<ConfigControlDataStep> steps;
		public ConfigControlData(string fileUrl) {
			initMembers();
			MyHashtable props = loadProps(fileUrl);
			// Keys are read in order from step0 up to step98, and the first missing or empty one
			// ends the list; with step0, step1 and step3 present, only the first two steps are
			// kept.
			for (int i = 0; i < 99; i++) {
				string propKey = STEP_PREFIX + i;
				string operation = props.getString(propKey);
				if (StringHelper.isNullOrEmpty(operation)) {
					break;
				}
				steps.add(new ConfigControlDataStep(operation));
			}
		}
		public virtual shared.valderen.util.IVectorNsRead<ConfigControlDataStep> getSteps() {
			return steps;
		}
		public class LoadPropsIo : FileIo {
			private MyHashtable props;
			public LoadPropsIo(string url, MyHashtable props) : base(url){
				this.props = props;
			}
			public LoadPropsIo(string p0, int p1, MyHashtable props) : base(p0, p1){
				this.props = props;
			}
			public LoadPropsIo(string p0, int p1, int p2, MyHashtable props) : base(p0, p1, p2){
				this.props = props;
			}
			public LoadPropsIo(string p0, int p1, object p2, MyHashtable props) : base(p0, p1, p2){
				this.props = props;
			}
			/// <summary>
			/// Called by FileIo with the opened stream; only the input stream is used.
			/// </summary>
			public override void process(InputStream istream, OutputStream ostream, object context) {
				props.load(istream);
			}
		}
		public virtual MyHashtable loadProps(string url) {
			try {
				MyHashtable props = new MyHashtable();
				new LoadPropsIo(url, props).process();
				return props;
			} catch (Exception exc) {
				string message = "Loading config from '" + url + "' failed!, " + exc.Message;
				Log.logErrorNoUi(message, exc);
				throw new RuntimeException(message, exc);
			}
		}
	}
}
