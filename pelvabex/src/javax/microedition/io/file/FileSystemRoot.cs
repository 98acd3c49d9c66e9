using shared.valderen.io;

namespace javax.microedition.io.file
{
	/// <summary>
	/// One root that FileSystemRegistry.listRoots hands out: the host's default root or a drive.
	/// </summary>
	public class FileSystemRoot : IRootCandidate
	{
		private readonly string mId;
		private readonly string mPath;
		private readonly RootCandidateType mType;

		/// <param name="path">a path of this machine; stored with forward slashes and a trailing slash</param>
		public FileSystemRoot(string id, string path, RootCandidateType type)
		{
			mId = id;
			path = path.Replace('\\', '/');
			mPath = path.EndsWith("/") ? path : path + "/";
			mType = type;
		}

		public string getId()
		{
			return mId;
		}

		public string getUrl()
		{
			return FileSystemRegistry.toUrl(mPath);
		}

		public RootCandidateType getType()
		{
			return mType;
		}

		public override string ToString()
		{
			return mPath;
		}
	}
}
