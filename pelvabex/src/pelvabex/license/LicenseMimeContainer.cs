/*
 * Wraps license or license-request bytes in a small envelope made of a short magic value, a short
 * length and at most 256 data bytes. packageData serializes it through getBytes and toStream, and
 * unpackageData parses the same layout back. getLicense or getLicenseRequest then checks the magic
 * before decoding mData.
 */
using System;
using shared.valderen.crypt;
using shared.valderen.io;
using shared.valderen.license;
using shared.valderen.util;
using shared.valderen.web.dto;

namespace pelvabex.license
{

public class LicenseMimeContainer : java.lang.ObjectJava
{
		public const int MAX_DATA_LENGTH = 256;

		public short mMagic = 0;
		public short mLength = 0;
		public byte[] mData = null;

		public static short MIME_LICENSE_REQUEST = unchecked((short)0x200);
		public static short MIME_LICENSE = unchecked((short)0x400);

		public static byte[] packageData(short mime_magic, byte[] data) {
			LicenseMimeContainer mime = new LicenseMimeContainer(mime_magic, data);
			return mime.getBytes();
		}

		public static LicenseMimeContainer unpackageData(byte[] data)
				{
			LicenseMimeContainer mime = new LicenseMimeContainer(data);
			return mime;
		}

		public virtual License getLicense()
				{
			// A container tagged MIME_LICENSE_REQUEST fails here, and a MIME_LICENSE one fails in
			// getLicenseRequest.
			if (mMagic != LicenseMimeContainer.MIME_LICENSE) {
				throw new System.Exception("Ist not a License!");
			}
			return LicenseFactory.createLicenseFromData(mData);
		}

		public virtual LicenseRequest getLicenseRequest()
				{
			if (mMagic != LicenseMimeContainer.MIME_LICENSE_REQUEST) {
				throw new System.Exception("Ist not a LicenseRequest!");
			}
			return new LicenseRequest(mData);
		}

		internal LicenseMimeContainer(short mime_magic, byte[] data)
		{
			mMagic = mime_magic;
			mLength = ((short)data.Length);
			mData = data;
			// The fields are set before this check, but the throw means no oversized container is
			// ever returned.
			if (mLength > MAX_DATA_LENGTH) {
				throw new System.Exception("Too much data found! datalen: " + mLength + " max: " + MAX_DATA_LENGTH);
			}
		}

		internal LicenseMimeContainer(byte[] data) {
			java.io.DataInputStream dis = KeyCreator.convert2datainputstream(new java.io.ByteArrayInputStream(data));
			mMagic = dis.readShort();
			mLength = dis.readShort();
			// The header is trusted only up to the limit, so a bad length fails before any array
			// is allocated.
			if (mLength > MAX_DATA_LENGTH) {
				throw new System.Exception("Too much data found! datalen: " + mLength + " max: " + MAX_DATA_LENGTH);
			}
			mData = new byte[(int)mLength];
			// A single read must deliver exactly mLength bytes or parsing fails. Bytes after the
			// data are left unread.
			int read = dis.read(mData);
			if (read != mLength) {
				throw new System.Exception("Not enough bytes read actual: " + read + " expected: " + mLength);
			}
		}

		public virtual void toStreamHeader(java.io.OutputStream os)
				{
			java.io.DataOutputStream dis = KeyCreator.convert2dataoutputstream(os);
			dis.writeShort(mMagic);
			dis.writeShort(mLength);
		}

		public virtual void toStream(java.io.OutputStream os)
				{
			toStreamHeader(os);
			os.write(mData);
		}

		/// <summary>
		/// For example, 10 data bytes give 14 output bytes: two for the magic, two for the length,
		/// then the data.
		/// </summary>
		public virtual byte[] getBytes()
				{
			java.io.ByteArrayOutputStream bos = new java.io.ByteArrayOutputStream();
			toStream(bos);
			return bos.toByteArray();
		}
}

}
