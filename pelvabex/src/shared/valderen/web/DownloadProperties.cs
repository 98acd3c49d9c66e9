/*
 * Records where a download came from, and an optional display name, in a small key/value
 * properties file. save writes the source URL and, when one is set, the display name through a
 * FileIo subclass whose stream callback writes the table. load reads the file back through the
 * matching reading subclass and rebuilds both fields from it. save also remembers the path it
 * wrote so that free can delete that file later, which means free needs an earlier save on the
 * same instance.
 */
using valderen.io;
using valderen.util;
using shared.valderen.io;
using shared.valderen.util;
using java.io;
using java.util;

namespace shared.valderen.web
{
	public class DownloadProperties : java.lang.ObjectJava
	{
		/// <summary>
		/// Source of the download; save calls getUrl on it, so it must be set by the constructor or
		/// by load before save runs.
		/// </summary>
		public ReceivedUrl originalUrl;

		/// <summary>
		/// Path passed to the most recent save and deleted by free; load alone leaves it null.
		/// </summary>
		public string lastSavedUrl;

		public string displayName;

		/// <summary>
		/// Both keys are instance fields, so the instance that loads a file must use the same key
		/// values as the instance that saved it.
		/// </summary>
		public string originalUrlKey = "originalUrl";

		public string displayNameKey = "displayName";

		public DownloadProperties(ReceivedUrl originalUrl)
		{
			this.originalUrl = originalUrl;
		}

		/// <summary>
		/// Empty instance, meant to be filled by load.
		/// </summary>
		public DownloadProperties()
		{
		}

		public virtual ReceivedUrl getOriginalUrl()
		{
			return this.originalUrl;
		}

		public virtual string getDisplayName()
		{
			return this.displayName;
		}

		/// <summary>
		/// Returns this so calls can chain, e.g. new
		/// DownloadProperties(url).setDisplayName(name).save(path).
		/// </summary>
		public virtual shared.valderen.web.DownloadProperties setDisplayName(string displayName)
		{
			this.displayName = displayName;
			return this;
		}

		public virtual shared.valderen.web.DownloadProperties save(string fileUrl)
		{
			// The path is recorded before the write so that free can find the file afterwards.
			this.lastSavedUrl = fileUrl;
			shared.valderen.util.MyHashtable props = new shared.valderen.util.MyHashtable();
			props.put(this.originalUrlKey, this.originalUrl.getUrl());
			if (this.displayName != null)
			{
				props.put(this.displayNameKey, this.displayName);
			}
			// The mode value is passed unchanged to the FileIo base; SavePropsFileIo writes the
			// table in its stream override.
			new SavePropsFileIo(fileUrl, 3, props).process();
			return this;
		}

		public virtual shared.valderen.web.DownloadProperties load(string fileUrl)
		{
			shared.valderen.util.MyHashtable props = new shared.valderen.util.MyHashtable();
			new LoadPropsFileIo(fileUrl, props).process();
			// Both fields are replaced by the file's values, including any URL that was given to
			// the constructor.
			this.originalUrl = new shared.valderen.web.ReceivedUrl(props.getString(this.originalUrlKey));
			this.displayName = props.getString(this.displayNameKey);
			return this;
		}

		/// <summary>
		/// Deletes the file from the last save; if this instance was never saved, it throws a
		/// RuntimeException instead of doing nothing.
		/// </summary>
		public virtual void free()
		{
			if (this.lastSavedUrl != null)
			{
				pelvabex.io.FileIo.delete(this.lastSavedUrl);
			}
			else
			{
				throw new java.lang.RuntimeException("this.lastSavedUrl==null!");
			}
		}

		/// <summary>
		/// Writes its table to the file's output stream as ISO-8859-1 text; each constructor only
		/// passes path, mode and option through to FileIo.
		/// </summary>
		public class SavePropsFileIo : pelvabex.io.FileIo
		{
			private shared.valderen.util.MyHashtable props;

			public SavePropsFileIo(string fileUrl, shared.valderen.util.MyHashtable props) : base(fileUrl)
			{
				this.props = props;
			}

			public SavePropsFileIo(string fileUrl, int mode, shared.valderen.util.MyHashtable props) : base(fileUrl, mode)
			{
				this.props = props;
			}

			public SavePropsFileIo(string fileUrl, int mode, int option, shared.valderen.util.MyHashtable props) : base(fileUrl, mode, option)
			{
				this.props = props;
			}

			public SavePropsFileIo(string fileUrl, int mode, object option, shared.valderen.util.MyHashtable props) : base(fileUrl, mode, option)
			{
				this.props = props;
			}

			public override void process(java.io.InputStream istream, java.io.OutputStream ostream, object context)
			{
				this.props.save(new java.io.PrintStream(ostream, true, "ISO-8859-1"));
			}
		}

		/// <summary>
		/// Behaves like SavePropsFileIo: writes the table it holds to the output stream as
		/// ISO-8859-1 text.
		/// </summary>
		public class SavePropsFileIo2 : pelvabex.io.FileIo
		{
			private shared.valderen.util.MyHashtable props;

			public SavePropsFileIo2(string fileUrl, shared.valderen.util.MyHashtable props) : base(fileUrl)
			{
				this.props = props;
			}

			public SavePropsFileIo2(string fileUrl, int mode, shared.valderen.util.MyHashtable props) : base(fileUrl, mode)
			{
				this.props = props;
			}

			public SavePropsFileIo2(string fileUrl, int mode, int option, shared.valderen.util.MyHashtable props) : base(fileUrl, mode, option)
			{
				this.props = props;
			}

			public SavePropsFileIo2(string fileUrl, int mode, object option, shared.valderen.util.MyHashtable props) : base(fileUrl, mode, option)
			{
				this.props = props;
			}

			public override void process(java.io.InputStream istream, java.io.OutputStream ostream, object context)
			{
				this.props.save(new java.io.PrintStream(ostream, true, "ISO-8859-1"));
			}
		}

		/// <summary>
		/// Reads the file's input stream into the table it holds, which the caller then queries;
		/// the output stream is not used.
		/// </summary>
		public class LoadPropsFileIo : pelvabex.io.FileIo
		{
			private shared.valderen.util.MyHashtable props;

			public LoadPropsFileIo(string fileUrl, shared.valderen.util.MyHashtable props) : base(fileUrl)
			{
				this.props = props;
			}

			public LoadPropsFileIo(string fileUrl, int mode, shared.valderen.util.MyHashtable props) : base(fileUrl, mode)
			{
				this.props = props;
			}

			public LoadPropsFileIo(string fileUrl, int mode, int option, shared.valderen.util.MyHashtable props) : base(fileUrl, mode, option)
			{
				this.props = props;
			}

			public LoadPropsFileIo(string fileUrl, int mode, object option, shared.valderen.util.MyHashtable props) : base(fileUrl, mode, option)
			{
				this.props = props;
			}

			public override void process(java.io.InputStream istream, java.io.OutputStream ostream, object context)
			{
				this.props.load(istream);
			}
		}

		/// <summary>
		/// Behaves like LoadPropsFileIo: fills the table it holds from the input stream.
		/// </summary>
		public class LoadPropsFileIo2 : pelvabex.io.FileIo
		{
			private shared.valderen.util.MyHashtable props;

			public LoadPropsFileIo2(string fileUrl, shared.valderen.util.MyHashtable props) : base(fileUrl)
			{
				this.props = props;
			}

			public LoadPropsFileIo2(string fileUrl, int mode, shared.valderen.util.MyHashtable props) : base(fileUrl, mode)
			{
				this.props = props;
			}

			public LoadPropsFileIo2(string fileUrl, int mode, int option, shared.valderen.util.MyHashtable props) : base(fileUrl, mode, option)
			{
				this.props = props;
			}

			public LoadPropsFileIo2(string fileUrl, int mode, object option, shared.valderen.util.MyHashtable props) : base(fileUrl, mode, option)
			{
				this.props = props;
			}

			public override void process(java.io.InputStream istream, java.io.OutputStream ostream, object context)
			{
				this.props.load(istream);
			}
		}
	}
}
