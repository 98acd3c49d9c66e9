using System;
using java.lang;
using java.util;
using java.io;
using pelvabex.util;
using pelvabex.io;
using pelvabex.apps.common;
using javax.microedition.lcdui;
using valderen.platform;
using shared.valderen.io;
using shared.valderen.util;


namespace pelvabex.io
{
	/**
	 * Methods to download all app-required content from the internet. The
	 * application does not have to know from which URL to load a file.
	 * 
	 * A file is downloaded if not already present. If the file is not present
	 * and hasNet() is false, or the download fails for another reason, null is
	 * returned. Downloaded files are stored locally.
	 */
	public class NetContentLoader : ObjectJava
	{
		public static bool ExtractFromResource = true;
		public static bool DoNotExtractFromResource = false;

		public static bool DownloadIfNotExists = true;
		public static bool DontDownloadIfNotExists = false;

		public const string PROP_CURRENT_SCREEN_RESOLUTION = "PROP_SCREEN_RES";

		public static NetContentLoader mInstance;

		// Offset in a path where the "net" string is encountered
		// BB/BB5 example: aaaa/net/content
		// NO   example2: /media/card/12345/net/content
		public static int LocalPathOffset = 0;

		public MyHashtable mProperties;

		/** has internet access, refreshed in getInstance */
		public bool mHasNet;

		/** used in getInstance to reduce hasNet calls by 3/4 */
		public static int mHasNetCounter = 0;

		public NetContentLoader()
		{
			initMembers();
		}

		public static NetContentLoader getInstance()
		{
			if (mInstance == null)
				mInstance = new NetContentLoader();

			if (mHasNetCounter % 4 == 0)
				mInstance.mHasNet = Application.hasNet();

			mHasNetCounter++;

			return mInstance;
		}

		/** Resets the instance and deletes the cache */
		public static void initStatic()
		{
			mInstance = null;
			LocalPathOffset = 0;
			FileIo.deleteCache();
		}

		public virtual byte[] downloadFile(string absolute_local_path)
		{
			return downloadFile(absolute_local_path, 0, -1);
		}


		/** downloads a file, overwriting it even if it exists */
		public virtual byte[] downloadFileForceDownload(string absolute_local_path)
		{
			return downloadFile(false, absolute_local_path, null, 0, -1, true);
		}

		public virtual byte[] downloadFile(string absolute_local_path, int checkLength,
				int file_version)
		{
			return downloadFile(false, absolute_local_path, null, checkLength,
					file_version);		
		}

		public virtual byte[] downloadFile(DualUrl url, int checkLength, int file_version)
		{
			return downloadFile(true, url.getLocalPath(), url.getRemotePath(), checkLength, file_version);		
		}

		public virtual byte[] downloadFile(string absolute_local_path, string absolute_remote_path,
				int checkLength, int file_version)
		{
			return downloadFile(absolute_remote_path != null, absolute_local_path, absolute_remote_path,
					checkLength, file_version);		
		}

		public virtual byte[] downloadFile(bool tryToPathIfPng, string absolute_local_path, string absolute_remote_path,
				int checkLength, int file_version)
		{
			return downloadFile(tryToPathIfPng, absolute_local_path, absolute_remote_path,
					checkLength, file_version, false);
		}

		///
		/// <summary>
		/// Ladet eine Datei aus dem Internet herunter, sofern sie noch nicht
		/// vorhanden ist, oder "forceDownload==true" wurde angegeben.
		/// </summary>
		/// <param name="tryToPathIfPng">entpatche, wenn es sich um PNG handelt. Achtung: in der Java-Version kann der Check nicht funktionieren, da die Dateien selbst schon im Server entpatcht gespeichert sind.</param>
		/// <param name="absolute_local_path">fully-qualified filesystem path (e.g. "0:need/things/ok.png")</param>
		/// <param name="absolute_remote_path">fully-qualified remote url (e.g. "http://domain.example/need/things/ok.png")</param>
		/// <param name="checkLength">falls angegeben, wird null geliefert, wenn die geladene Datei kürzer als "checkLength" ist.</param>
		/// <param name="file_version"></param>
		/// <param name="forceDownload"></param>
		/// <returns>byte-Array of download, normal has to be stored in filesystem, too.</returns>
		public virtual byte[] downloadFile(bool tryToPathIfPng,string absolute_local_path, string absolute_remote_path,
				int checkLength, int file_version, bool forceDownload)
		{
			string localdir = FileIo.getDirectoryFromPath(absolute_local_path);
			if (!FileIo.exists(localdir))
				FileIo.createDirectoryRecursive(localdir);
			else if (FileIo.exists(absolute_local_path) && !forceDownload)
				return null;

			if (!mHasNet)
			{
				return null;
			}

			if (absolute_remote_path == null)
				absolute_remote_path = toRemotePath(absolute_local_path);

			String url;

			url = absolute_remote_path;

			HttpConnectionEx.ResponseInfo responseInfo = null;
			responseInfo = new HttpConnectionEx.ResponseInfo();

			byte[] retData = HttpConnectionEx.getInstance().getOrPost(url, null,
					null, responseInfo);

			// die Rückführung der xor-secure nur an dieser Stelle unterstützen. Müsste man nur machen, wenn
			// die Datei nicht schon lokal existierte.
			if (tryToPathIfPng && retData != null && retData.Length > 4 && retData[1] == 'P' && retData[2] == 'N' && retData[3] == 'G')
				PatchInputStream.patchXor(retData);

			if (responseInfo.mHeaderProperties != null)
			{
				int fileVersion = responseInfo.mHeaderProperties
						.getInt("fileversion");
				if (fileVersion != 0 && file_version != FILE_VERSION_NOT_SET)
				{
					if (fileVersion > file_version)
					{
						throw new InvalidFileVersionException(absolute_local_path, file_version,
								fileVersion);
					}
				}
			}

			if (retData == null || checkLength > retData.Length || retData.Length == 0)
			{
				return null;
			}


			if (retData != null)
			{
			new NetContentLoader.WriteDataIo(absolute_local_path, FileIo.MODE_WRITE, null, retData).enableWriteToTempFileAndRenameWhenFinished()
				.process();
			}
			return retData;
		}

		public const int FILE_VERSION_NOT_SET = -1;
		public const string PropertiesMfStartToken = "properties";

		public virtual byte[] getFile(string absolute_local_path)
		{
			return getFileInternal(absolute_local_path, true);
		}

		public virtual byte[] getFileInternal(string absolute_local_path, bool online)
		{
			if (!FileIo.exists(absolute_local_path))
			{
				// download and save

				if (!online)
					return null;

				return downloadFile(absolute_local_path);
			}
			else
			{
				// load actual file
				return FileIo.file2buffer(absolute_local_path);
			}
		}

		public const string PropertiesMf = "properties8.mf";

		public const string Server = "http://content.example/net";

		public static string DescriptorPkFileNameWithResolutionNoPath = null;


		public static string getPropertiesPkFileNoPath()
		{
			if (DescriptorPkFileNameWithResolutionNoPath == null)
			{
				string descriptorName = FileIo.getFileFromPathNoExt(PropertiesMf);
				DescriptorPkFileNameWithResolutionNoPath = descriptorName + "_"
						+ getMapResolution() + ".pk";
			}

			return DescriptorPkFileNameWithResolutionNoPath;
		}

		public static string getPropertiesMfEndToken()
		{
			return "_" + getMapResolution() + ".pk";
		}

		public static string requestRemovePropertiesPkFileFromPath(string fullpath)
		{
			int i = StringEx.indexOf(fullpath, PropertiesMfStartToken);
			if (i >= 0)
			{
				var end_token = getPropertiesMfEndToken();
				var j = StringEx.indexOf(fullpath, end_token, i);
				if (j >= 0)
				{
					// between d[i]<-indexOf(PropertiesPkStartToken) and d[j]<-indexOf(PropertiesPkFileNameEnd) must 
					// be between 1 and 3 digits, else we do not want to check further
					int dist = j - i - StringEx.Length(PropertiesMfStartToken);
					if (1 <= dist && dist <= 3)
					{
						string start = StringEx.substring(fullpath, 0, i);
						string end = StringEx.substring(fullpath, j + StringEx.Length(end_token) + 1);
						return start + end;
					}
				}
			}
			return null;
		}

		public int mPropertiesVersionInResource;

		void initMembers()
		{
			mPropertiesVersionInResource = -1;
		}

		/// <summary>
		/// read version of descriptor pk in ROOT/res/xxx_yyy.pk. This method
		/// is used by requestUpdatePropertiesOffline. If the locally saved
		/// properties version is prior getPropertiesVersionInResource() then the
		/// locally saved properties are removed and loaded again.
		/// </summary>
		/// <returns> version of descriptor pk (properties8_xxx.pk) in resource</returns>
		public virtual int getPropertiesVersionInResource()
		{
			if (mPropertiesVersionInResource >= 0)
				return mPropertiesVersionInResource;

			try
			{
				string resfn = "res://" + getPropertiesPkFileNoPath();
				FileInputStream istream = FileDB
						.getFile(resfn + "/" + PropertiesMf, null, 10);
				MyHashtable properties = new MyHashtable();
				properties.load(istream);
				istream.close();
				FileDB.closeDb(resfn);
				mPropertiesVersionInResource = properties.getInt("version");
				return mPropertiesVersionInResource;
			}
			catch (Exception e)
			{
			}
			return -1;// no info here
		}

		public virtual string getPropertiesPkFileFullPath(bool extract)
		{
			string descriptorName = getPropertiesPkFileNoPath();

			string fulldname = StringHelper.combinePath(getLocalBasePath(),
					descriptorName);

			if (extract && !FileIo.exists(fulldname))
			{
				FileIo.copyFile("res://" + descriptorName,
						fulldname);
			}

			mPropertiesPkFile = fulldname;
			return mPropertiesPkFile;
		}

		public virtual string getPropertiesPkMfFile(bool extract)
		{
			string fulldname = getPropertiesPkFileFullPath(extract);
			return fulldname + "/" + PropertiesMf;
		}

		public string mPropertiesPkFile = null;

		public virtual MyHashtable getProperties(bool online)
		{
			if (mProperties != null)
				return mProperties;

			mProperties = new MyHashtable();

			string fn = null;
			try
			{
				// Wenn nur das cache-Verzeichnis unter schwarz/net genutzt wird, darf man nicht extrahieren.
				// Also "false" wird in der App genutzt, damit nur im Cache gesucht wird.
				fn = getPropertiesPkFileFullPath(online
						? DoNotExtractFromResource
						: ExtractFromResource);

				if (online && !FileIo.exists(fn))
				{
					downloadFile(fn); // version pruefung schon in downloadFile...
				}

				new NetContentLoader.LoadPropertiesIo(getPropertiesPkMfFile(false), this).process();
			}
			catch (Exception e)
			{
				Log.logErrorNoUi("Loading \"" + fn + "\" failed!", e);
				mProperties = null;
			}
			return mProperties;
		}

		/// <summary>
		/// The properties as they are on this device (from the cache or the resources), without a
		/// download.
		/// </summary>
		public virtual MyHashtable getPropertiesDirect()
		{
			return getProperties(DontDownloadIfNotExists);
		}

		public static string getMapResolution()
		{
			if (Display.hasSmallDisplay())
				return "256x256";
			else
				return "512x512";
		}

		public virtual string getMapGroups(bool online)
		{
			MyHashtable properties = getProperties(online);
			if (properties != null)
				return properties.getString("map_groups");
			return "";
		}

		public virtual bool hasLocalProperties()
		{
			try
			{
				getLocalBasePath(); // init
				return FileIo.exists(getPropertiesPkFileFullPath(DoNotExtractFromResource));
			}
			catch (Exception e)
			{
				return false;
			}
		}

		// Must be called once at the beginning offline without network connection.
		// If a locally saved properties pk exists, its version is compared with the
		// one in the resources; if the resources are newer, the local file is replaced.
		public virtual void requestUpdatePropertiesOffline()
		{
			string fn = getPropertiesPkFileFullPath(DoNotExtractFromResource);
			if (FileIo.exists(fn))
			{
				MyHashtable prop = getProperties(DontDownloadIfNotExists);
				if (prop == null)
					return;
				int local_version = prop.getInt("version");
				int resource_version = getPropertiesVersionInResource();
				if (resource_version > local_version)
				{
					// reducing file handles, since we later save into the local file
					FileDB.closeDb(fn);
					FileIo.delete(fn);
					mProperties = null;
					getProperties(DontDownloadIfNotExists);
				}
			}
		}

		// Reloads the properties from the service; the locally saved file is kept
		// as backup until the download succeeded.
		public virtual void updatePropertiesOnline()
		{
			mProperties = null;
			string remoteFn = getPropertiesPkFileFullPath(DoNotExtractFromResource);
			string deleteFn = remoteFn + ".bak";
			bool fileExistedLocally = false;
			FileIo.deleteNoError(deleteFn);
			if (FileIo.exists(remoteFn))
			{
				FileIo.rename(remoteFn, getPropertiesPkFileNoPath() + ".bak");
				fileExistedLocally = true;
			}

			Exception exception = null;
			MyHashtable prop = null;

			try
			{
				prop = getProperties(DownloadIfNotExists);
			}
			catch (Exception e)
			{
				exception = e;
			}

			if (prop == null)
			{
				if (fileExistedLocally)
					FileIo.rename(deleteFn, getPropertiesPkFileNoPath());

				throw new Exception("Laden fehlgeschlagen, bitte prüfe Deine Internetverbindung! (" + exception
						+ ")");
			}
			try
			{
				if (deleteFn != null)
					FileIo.delete(deleteFn);
			}
			catch (Exception e)
			{
			}
		}

		public virtual string getLocalBasePath()
		{
			return Application.getInstance().getDirectory("net");
		}

		public virtual string getRemoteBasePath()
		{
			return Server;
		}

		public static string createMarkerFileName(String fn)
		{
			return fn + ".txt";
		}

		public static bool doesMarkerFileExist(String fn)
		{
			return FileIo.exists(createMarkerFileName(fn));
		}

		public static void createDummyMarkerFile(String fn, String info)
		{
			string marker_fn = createMarkerFileName(fn);
			try
			{
				new NetContentLoader.WriteMarkerIo(marker_fn, FileIo.MODE_WRITE, info).process();
			}
			catch (Exception e)
			{
				Log.logErrorNoUi("createDummyMarkerFile: " + marker_fn + e + "#Info: " + info);
				System.ExceptionEx.printStackTrace(e);
			}
		}

		// Liefert im Erfolgsfalle die geladene Datei, sonst null.
		// Wurde nur versucht, sie zuladen und es hat nicht geklappt, gibt es
		// einen Fehlercode > 0 in retErrorInfo, beispielsweise HttpConnection.HTTP_NOT_FOUND.
		public virtual byte[] downloadFileMarker(String fn, String remoteUrl,
				int file_version, IoErrorInfo retErrorInfo)
		{
			try
			{
				if (!Platform.Instance.isPc() &&doesMarkerFileExist(fn))
				{
					if (retErrorInfo != null)
					{
						retErrorInfo.mHttpErrorCode = 404;
					}

					return null;
				}

				byte[] retData = null;
				if (remoteUrl != null && StringEx.Length(remoteUrl) > 0)
				{
					retData = downloadFile(true, fn, remoteUrl, 0, file_version);
				}
				else
				{
					retData = downloadFile(fn, 0, file_version);
				}

				return retData;
			}
			catch (InterruptedException e)
			{
				throw e;
			}
			catch (InvalidFileVersionException e)
			{
				throw e;
			}
			catch (HttpException e)
			{
				if (e.mErrorCode == 404)
				{
					createDummyMarkerFile(fn, "httprepsonse=" + e.mErrorCode);
				}
				else
				{
					Log.logErrorNoUi("(1)Laden fehlgeschlagen!", e);
				}

				if (retErrorInfo != null)
				{
					retErrorInfo.mHttpErrorCode = e.mErrorCode;
				}
			}
			catch (Exception e)
			{
				Log.logErrorNoUi("(2)Laden fehlgeschlagen!", e);
			}

			return null;
		}

		public virtual string toRemotePath(String absolute_local_path)
		{
			if (LocalPathOffset == 0)
			{
				LocalPathOffset = StringEx.indexOf(absolute_local_path, "/net");
				LocalPathOffset += "/net".Length;
			}

			return getRemoteBasePath()
					+ StringEx.substring(absolute_local_path, LocalPathOffset);
		}

		public class WriteDataIo : FileIo
		{
			private byte[] file_data;

			public WriteDataIo(string path, byte[] file_data) : base(path)
			{
				this.file_data = file_data;
			}

			public WriteDataIo(string path, int mode, byte[] file_data) : base(path, mode)
			{
				this.file_data = file_data;
			}

			public WriteDataIo(string path, int mode, int option, byte[] file_data) : base(path, mode, option)
			{
				this.file_data = file_data;
			}

			public WriteDataIo(string path, int mode, object option, byte[] file_data) : base(path, mode, option)
			{
				this.file_data = file_data;
			}

			public override void process(java.io.InputStream istream, java.io.OutputStream ostream, object context)
			{
				ostream.write(file_data);
			}
		}

		public class FileIo__2 : FileIo
		{
			private byte[] file_data;

			public FileIo__2(string path, byte[] file_data) : base(path)
			{
				this.file_data = file_data;
			}

			public FileIo__2(string path, int mode, byte[] file_data) : base(path, mode)
			{
				this.file_data = file_data;
			}

			public FileIo__2(string path, int mode, int option, byte[] file_data) : base(path, mode, option)
			{
				this.file_data = file_data;
			}

			public FileIo__2(string path, int mode, object option, byte[] file_data) : base(path, mode, option)
			{
				this.file_data = file_data;
			}

			public override void process(java.io.InputStream istream, java.io.OutputStream ostream, object context)
			{
				ostream.write(file_data);
			}
		}

		public class FileIo__3 : FileIo
		{
			private byte[] file_data;

			public FileIo__3(string path, byte[] file_data) : base(path)
			{
				this.file_data = file_data;
			}

			public FileIo__3(string path, int mode, byte[] file_data) : base(path, mode)
			{
				this.file_data = file_data;
			}

			public FileIo__3(string path, int mode, int option, byte[] file_data) : base(path, mode, option)
			{
				this.file_data = file_data;
			}

			public FileIo__3(string path, int mode, object option, byte[] file_data) : base(path, mode, option)
			{
				this.file_data = file_data;
			}

			public override void process(java.io.InputStream istream, java.io.OutputStream ostream, object context)
			{
				ostream.write(file_data);
			}
		}

		public class LoadPropertiesIo : FileIo
		{
			private NetContentLoader mLoader;

			public LoadPropertiesIo(string path, NetContentLoader loader) : base(path)
			{
				this.mLoader = loader;
			}

			public LoadPropertiesIo(string path, int mode, NetContentLoader loader) : base(path, mode)
			{
				this.mLoader = loader;
			}

			public LoadPropertiesIo(string path, int mode, int option, NetContentLoader loader) : base(path, mode, option)
			{
				this.mLoader = loader;
			}

			public LoadPropertiesIo(string path, int mode, object option, NetContentLoader loader) : base(path, mode, option)
			{
				this.mLoader = loader;
			}

			public override void process(java.io.InputStream istream, java.io.OutputStream ostream, object context)
			{
				mLoader.mProperties.load(istream);
			}
		}

		public class FileIo__5 : FileIo
		{
			private NetContentLoader mLoader;

			public FileIo__5(string path, NetContentLoader loader) : base(path)
			{
				this.mLoader = loader;
			}

			public FileIo__5(string path, int mode, NetContentLoader loader) : base(path, mode)
			{
				this.mLoader = loader;
			}

			public FileIo__5(string path, int mode, int option, NetContentLoader loader) : base(path, mode, option)
			{
				this.mLoader = loader;
			}

			public FileIo__5(string path, int mode, object option, NetContentLoader loader) : base(path, mode, option)
			{
				this.mLoader = loader;
			}

			public override void process(java.io.InputStream istream, java.io.OutputStream ostream, object context)
			{
				mLoader.mProperties.load(istream);
			}
		}

		public class WriteMarkerIo : FileIo
		{
			private string info;

			public WriteMarkerIo(string path, string info) : base(path)
			{
				this.info = info;
			}

			public WriteMarkerIo(string path, int mode, string info) : base(path, mode)
			{
				this.info = info;
			}

			public WriteMarkerIo(string path, int mode, int option, string info) : base(path, mode, option)
			{
				this.info = info;
			}

			public WriteMarkerIo(string path, int mode, object option, string info) : base(path, mode, option)
			{
				this.info = info;
			}

			public override void process(java.io.InputStream istream, java.io.OutputStream ostream, object context)
			{
				ostream.write(StringEx.getBytes(info + "\n"));
			}
		}

		public class FileIo__7 : FileIo
		{
			private string info;

			public FileIo__7(string path, string info) : base(path)
			{
				this.info = info;
			}

			public FileIo__7(string path, int mode, string info) : base(path, mode)
			{
				this.info = info;
			}

			public FileIo__7(string path, int mode, int option, string info) : base(path, mode, option)
			{
				this.info = info;
			}

			public FileIo__7(string path, int mode, object option, string info) : base(path, mode, option)
			{
				this.info = info;
			}

			public override void process(java.io.InputStream istream, java.io.OutputStream ostream, object context)
			{
				ostream.write(StringEx.getBytes(info + "\n"));
			}
		}

	}
}
