using shared.valderen.location;
using shared.valderen.util;

namespace pelvabex.license
{
	/// <summary>
	/// One record of the licence record store: the format number RECORD_FORMAT (two bytes), the
	/// content id (KEY_LEN bytes) and the licence block as the vendor issued it (signed, read with
	/// LicenseFactory.createLicenseFromData). LicenseBlockHandler guesses a device id from the
	/// first bytes of a damaged record by this layout. A block that does not read as a licence
	/// leaves mLicense null: such a record covers nothing.
	/// </summary>
	public class LicenseRS : java.lang.ObjectJava, IWebLicense
	{
		public const int RECORD_FORMAT = 4;

		public int mRecordId = -1;

		public byte[] mContentId;

		/// <summary>
		/// The device id the record was read for (null: none given); the licence itself names
		/// the device it is bound to.
		/// </summary>
		public byte[] mDeviceId;

		public byte[] mLicenseData;

		public shared.valderen.license.License mLicense;

		public BoundingBox mBoundingBox;

		public LicenseRS(byte[] data, byte[] deviceId) : this(data)
		{
			mDeviceId = deviceId;
		}

		public LicenseRS(byte[] data)
		{
			java.io.DataInputStream dis = new java.io.DataInputStream(new java.io.ByteArrayInputStream(data));
			mContentId = new byte[LicenseRequest.KEY_LEN];
			mLicenseData = new byte[0];
			try
			{
				if (dis.readShort() != RECORD_FORMAT)
					return;
				dis.readFully(mContentId);
				mLicenseData = new byte[data.Length - 2 - LicenseRequest.KEY_LEN];
				dis.readFully(mLicenseData);
				mLicense = LicenseFactory.createLicenseFromData((byte[])mLicenseData.Clone());
				mBoundingBox = mLicense.getBoundingBox();
			}
			catch (System.Exception e)
			{
				mLicense = null;
				Log.logErrorNoUi("License record not readable: " + System.ExceptionEx.getMessage(e));
			}
		}

		/// <summary>
		/// A record for a licence block the vendor issued for the content.
		/// </summary>
		public static LicenseRS create(byte[] contentId, byte[] licenseData)
		{
			java.io.ByteArrayOutputStream bos = new java.io.ByteArrayOutputStream();
			java.io.DataOutputStream dos = new java.io.DataOutputStream(bos);
			dos.writeShort(RECORD_FORMAT);
			dos.write(contentId);
			dos.write(licenseData);
			return new LicenseRS(bos.toByteArray());
		}

		public virtual byte[] getBytes()
		{
			java.io.ByteArrayOutputStream bos = new java.io.ByteArrayOutputStream();
			java.io.DataOutputStream dos = new java.io.DataOutputStream(bos);
			dos.writeShort(RECORD_FORMAT);
			dos.write(mContentId);
			dos.write(mLicenseData);
			return bos.toByteArray();
		}

		public virtual byte[] getContentId()
		{
			return mContentId;
		}

		public virtual BoundingBox getBoundingBox()
		{
			return mBoundingBox;
		}

		public virtual long getStartTime()
		{
			return mLicense != null ? mLicense.getStartTime() : 0;
		}

		public virtual long getEndTime()
		{
			return mLicense != null ? mLicense.getEndTime() : 0;
		}

		public virtual int getGroupIdShort()
		{
			return mLicense != null ? mLicense.getGroupIdShort() : 0;
		}
	}
}
