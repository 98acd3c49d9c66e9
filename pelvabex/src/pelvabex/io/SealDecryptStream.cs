namespace pelvabex.io
{
	/// <summary>
	/// Reads the tiles of an encrypted map (handy, licence and professional encryption modes of
	/// MapDescriptor). The tiles open only with the content key that a licence for the map's
	/// content id hands the device. This program holds no such key - none is made here, and the
	/// licence server it may ask refuses - so every read of an encrypted tile fails with an
	/// IOException, and the map shows its placeholder tiles.
	/// </summary>
	public class SealDecryptStream : FileInputStream
	{
		/// <summary>
		/// What a map's tiles need to be read, kept per map while its tiles load: the encryption
		/// mode, the content id, the id of the content key and the number of the remote key.
		/// </summary>
		public class DecryptStreamContext : java.lang.ObjectJava
		{
			public int mEncryptionMode;
			public byte[] mContentId;
			public int mContentKeyId;
			public int mRemoteKeyNr;

			public DecryptStreamContext(int encryption_mode, byte[] content_id, int content_key_id, int remote_key_nr)
			{
				mEncryptionMode = encryption_mode;
				mContentId = content_id;
				mContentKeyId = content_key_id;
				mRemoteKeyNr = remote_key_nr;
			}
		}

		public int mEncryptionMode;
		public byte[] mContentId;
		public int mContentKeyId;
		public int mRemoteKeyNr;
		public DecryptStreamContext mContext;

		public SealDecryptStream(int encryption_mode, byte[] content_id, int content_key_id, int remote_key_nr, DecryptStreamContext context)
		{
			mEncryptionMode = encryption_mode;
			mContentId = content_id;
			mContentKeyId = content_key_id;
			mRemoteKeyNr = remote_key_nr;
			mContext = context;
		}

		private java.io.IOException noKey()
		{
			string id = mContentId != null ? shared.valderen.util.StringHelper.bytes2hex(mContentId) : "-";
			return new java.io.IOException("No content key for encrypted map content " + id + " (mode " + mEncryptionMode + ")");
		}

		public override int read()
		{
			throw noKey();
		}

		public override int read(byte[] b, int off, int len)
		{
			throw noKey();
		}

		public override byte[] readFully()
		{
			throw noKey();
		}
	}
}
