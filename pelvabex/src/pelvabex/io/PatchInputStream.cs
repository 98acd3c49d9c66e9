namespace pelvabex.io
{
	/// <summary>
	/// Reads map tiles that were stored patched: in patch mode 1 the first PATCH_LENGTH bytes (the
	/// PNG signature) are XORed with PATCH_MASK, so a stored tile is no plain PNG file; patchXor
	/// turns a downloaded PNG into that form, and reading undoes it. Patch mode 0 reads the
	/// bytes as they are.
	/// </summary>
	public class PatchInputStream : FileInputStream
	{
		public const int PATCH_LENGTH = 8;
		public const int PATCH_MASK = 0xFF;

		public int mPatchMode;

		public PatchInputStream(int patch_mode)
		{
			mPatchMode = patch_mode;
		}

		/// <summary>Patches (or, applied again, restores) the start of the data in place.</summary>
		public static void patchXor(byte[] data)
		{
			patchXor(data, 0, data.Length, 0);
		}

		/// <summary>Patches len bytes at off of a stream whose first byte in buffer is at position pos.</summary>
		public static void patchXor(byte[] data, int off, int len, int pos)
		{
			for (int i = 0; i < len && pos + i < PATCH_LENGTH; i++)
			{
				data[off + i] = (byte) (data[off + i] ^ PATCH_MASK);
			}
		}

		public override int read()
		{
			int pos = mByteCount;
			int res = base.read();
			if (res >= 0 && mPatchMode != 0 && pos < PATCH_LENGTH)
			{
				res = (res ^ PATCH_MASK) & 0xFF;
			}
			return res;
		}

		/// <summary>Data held as an array is handed out restored, the array itself unchanged.</summary>
		public override byte[] readFully()
		{
			if (mByteArray != null && mPatchMode != 0)
			{
				byte[] data = (byte[]) mByteArray.Clone();
				patchXor(data);
				return data;
			}
			return base.readFully();
		}

		public override int read(byte[] b, int off, int len)
		{
			int pos = mByteCount;
			int n = base.read(b, off, len);
			if (n > 0 && mPatchMode != 0)
			{
				patchXor(b, off, n, pos);
			}
			return n;
		}
	}
}
