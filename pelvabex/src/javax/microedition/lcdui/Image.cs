namespace javax.microedition.lcdui {
	using System.Drawing;
	using System.Drawing.Imaging;
	using java.io;
	using shared.valderen.microedition.lcdui;

	/// <summary>
	/// An image held in a 32 bit ARGB bitmap. Images built from a size are mutable and can be drawn
	/// on through getGraphics; decoded images are immutable unless the caller asks otherwise.
	/// </summary>
	public class Image : java.lang.ObjectJava, IImageEx {

		/// <summary>
		/// The pixels; the desktop reads this bitmap directly.
		/// </summary>
		public Bitmap mBitmap;

		private bool mMutable;

		/// <summary>
		/// One GDI+ surface per image, shared by every Graphics handed out by getGraphics, so the
		/// drawing can be flushed before pixels are read back.
		/// </summary>
		private System.Drawing.Graphics mGdi;

		public Image(Bitmap bitmap, bool mutable) {
			mBitmap = bitmap;
			mMutable = mutable;
		}

		/// <summary>
		/// A mutable image, white as a new J2ME image is.
		/// </summary>
		public static Image createImage(int width, int height) {
			return createImage(width, height, false);
		}

		/// <summary>
		/// With alpha the image starts fully transparent, without it white.
		/// </summary>
		public static Image createImage(int width, int height, bool alpha) {
			if (width <= 0 || height <= 0) {
				throw new java.lang.IllegalArgumentException("image size " + width + "x" + height);
			}
			Bitmap bmp = new Bitmap(width, height, PixelFormat.Format32bppArgb);
			using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp)) {
				g.Clear(alpha ? System.Drawing.Color.Transparent : System.Drawing.Color.White);
			}
			return new Image(bmp, true);
		}

		public static Image createImage(InputStream stream) {
			return createImage(stream, false);
		}

		public static Image createImage(InputStream stream, bool mutable) {
			byte[] data = readAll(stream);
			return decode(data, 0, data.Length, mutable, true);
		}

		/// <summary>
		/// Decodes a PNG, JPEG, GIF or BMP held in data[offset..offset+length).
		/// </summary>
		public static Image createImage(byte[] data, int offset, int length) {
			return decode(data, offset, length, false, true);
		}

		/// <summary>
		/// applyExifNotRequired false turns the picture as its EXIF orientation tag says.
		/// </summary>
		public static Image createImage(byte[] data, int offset, int length, bool applyExifNotRequired) {
			return decode(data, offset, length, false, !applyExifNotRequired);
		}

		/// <summary>
		/// An immutable copy of a region of source, turned by a Sprite transform.
		/// </summary>
		public static Image createImage(Image source, int x, int y, int width, int height, int transform) {
			Bitmap region = source.mBitmap.Clone(new Rectangle(x, y, width, height), PixelFormat.Format32bppArgb);
			region.RotateFlip(Graphics.toRotateFlip(transform));
			return new Image(region, false);
		}

		/// <summary>
		/// rgb holds width*height 0xAARRGGBB pixels row by row; without processAlpha every pixel
		/// is opaque.
		/// </summary>
		public static Image createRGBImage(int[] rgb, int width, int height, bool processAlpha) {
			Bitmap bmp = new Bitmap(width, height, PixelFormat.Format32bppArgb);
			BitmapData data = bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
			try {
				int[] row = new int[width];
				for (int y = 0; y < height; y++) {
					System.Array.Copy(rgb, y * width, row, 0, width);
					if (!processAlpha) {
						for (int i = 0; i < width; i++) {
							row[i] |= unchecked((int)0xFF000000);
						}
					}
					System.Runtime.InteropServices.Marshal.Copy(row, 0, data.Scan0 + y * data.Stride, width);
				}
			} finally {
				bmp.UnlockBits(data);
			}
			return new Image(bmp, false);
		}

		/// <summary>
		/// Decodes a map tile. With scaleLog2 above 0 the tile is cut into 2^scaleLog2 parts a side
		/// and part (subCol, subRow) is blown up to the whole tile size; a subsampling above 1
		/// then shrinks the result by that factor.
		/// </summary>
		public static Image createImageSub(InputStream stream, bool mutable, int scaleLog2, int subCol, int subRow, int subsampling) {
			byte[] data = readAll(stream);
			Image decoded = decode(data, 0, data.Length, false, false);
			int w = decoded.getWidth();
			int h = decoded.getHeight();
			Rectangle src = new Rectangle(0, 0, w, h);
			if (scaleLog2 > 0) {
				int parts = 1 << scaleLog2;
				src = new Rectangle(subCol * w / parts, subRow * h / parts, w / parts, h / parts);
			}
			int dw = subsampling > 1 ? w / subsampling : w;
			int dh = subsampling > 1 ? h / subsampling : h;
			if (src.Width == w && src.Height == h && dw == w && dh == h) {
				decoded.mMutable = mutable;
				return decoded;
			}
			Bitmap bmp = new Bitmap(dw, dh, PixelFormat.Format32bppArgb);
			using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp)) {
				g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Bilinear;
				g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
				g.DrawImage(decoded.mBitmap, new Rectangle(0, 0, dw, dh), src, GraphicsUnit.Pixel);
			}
			decoded.recycle();
			return new Image(bmp, mutable);
		}

		/// <summary>
		/// Decodes an image and keeps its alpha channel.
		/// </summary>
		public static Image createAlphaImage(InputStream stream) {
			return createImage(stream, false);
		}

		public virtual Graphics getGraphics() {
			if (!mMutable) {
				throw new java.lang.IllegalStateException("image is immutable");
			}
			return new Graphics(this);
		}

		internal System.Drawing.Graphics getGdi() {
			if (mGdi == null) {
				mGdi = System.Drawing.Graphics.FromImage(mBitmap);
			}
			return mGdi;
		}

		/// <summary>
		/// Makes pending drawing visible in mBitmap.
		/// </summary>
		internal void flush() {
			if (mGdi != null) {
				mGdi.Flush(System.Drawing.Drawing2D.FlushIntention.Sync);
			}
		}

		public virtual int getWidth() {
			return mBitmap.Width;
		}

		public virtual int getHeight() {
			return mBitmap.Height;
		}

		public virtual bool isMutable() {
			return mMutable;
		}

		/// <summary>
		/// Copies the width*height pixels at (x, y) into rgbData as 0xAARRGGBB, row i starting at
		/// offset + i*scanlength.
		/// </summary>
		public virtual void getRGB(int[] rgbData, int offset, int scanlength, int x, int y, int width, int height) {
			flush();
			BitmapData data = mBitmap.LockBits(new Rectangle(x, y, width, height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
			try {
				for (int row = 0; row < height; row++) {
					System.Runtime.InteropServices.Marshal.Copy(data.Scan0 + row * data.Stride, rgbData, offset + row * scanlength, width);
				}
			} finally {
				mBitmap.UnlockBits(data);
			}
		}

		/// <summary>
		/// A mutable copy scaled to width x height.
		/// </summary>
		public virtual Image getScaledImage(int width, int height) {
			flush();
			Bitmap bmp = new Bitmap(width, height, PixelFormat.Format32bppArgb);
			using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp)) {
				g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Bilinear;
				g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
				g.DrawImage(mBitmap, new Rectangle(0, 0, width, height));
			}
			return new Image(bmp, true);
		}

		public virtual void savePng(OutputStream stream) {
			save(stream, ImageFormat.Png);
		}

		public virtual void saveJpg(OutputStream stream) {
			save(stream, ImageFormat.Jpeg);
		}

		private void save(OutputStream stream, ImageFormat format) {
			flush();
			using (System.IO.MemoryStream ms = new System.IO.MemoryStream()) {
				mBitmap.Save(ms, format);
				byte[] bytes = ms.ToArray();
				stream.write(bytes, 0, bytes.Length);
			}
		}

		/// <summary>
		/// A gray copy: each pixel gets the luminance of its colour and keeps its alpha.
		/// </summary>
		public virtual Image getGrayImage() {
			int w = getWidth();
			int h = getHeight();
			int[] px = new int[w * h];
			getRGB(px, 0, w, 0, 0, w, h);
			for (int i = 0; i < px.Length; i++) {
				int p = px[i];
				int lum = (((p >> 16) & 0xFF) * 30 + ((p >> 8) & 0xFF) * 59 + (p & 0xFF) * 11) / 100;
				px[i] = (p & unchecked((int)0xFF000000)) | (lum << 16) | (lum << 8) | lum;
			}
			return createRGBImage(px, w, h, true);
		}

		public virtual bool isAlphaSupported() {
			return true;
		}

		/// <summary>
		/// Frees the bitmap; the image must not be used afterwards.
		/// </summary>
		public virtual void recycle() {
			Dispose();
		}

		public virtual void recycle(bool enforceGuiThread) {
			Dispose();
		}

		public virtual void Dispose() {
			if (mGdi != null) {
				mGdi.Dispose();
				mGdi = null;
			}
			if (mBitmap != null) {
				mBitmap.Dispose();
			}
		}

		private static Image decode(byte[] data, int offset, int length, bool mutable, bool applyExif) {
			Bitmap bmp;
			using (System.IO.MemoryStream ms = new System.IO.MemoryStream(data, offset, length)) {
				using (System.Drawing.Image decoded = System.Drawing.Image.FromStream(ms)) {
					if (applyExif) {
						applyExifOrientation(decoded);
					}
					// A copy in 32 bit ARGB no longer needs the stream and can be locked and drawn on.
					bmp = new Bitmap(decoded.Width, decoded.Height, PixelFormat.Format32bppArgb);
					using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp)) {
						g.DrawImage(decoded, new Rectangle(0, 0, decoded.Width, decoded.Height));
					}
				}
			}
			return new Image(bmp, mutable);
		}

		private const int EXIF_ORIENTATION = 0x0112;

		private static void applyExifOrientation(System.Drawing.Image img) {
			if (System.Array.IndexOf(img.PropertyIdList, EXIF_ORIENTATION) < 0) {
				return;
			}
			byte[] value = img.GetPropertyItem(EXIF_ORIENTATION).Value;
			if (value == null || value.Length == 0) {
				return;
			}
			switch (value[0]) {
				case 2: img.RotateFlip(RotateFlipType.RotateNoneFlipX); break;
				case 3: img.RotateFlip(RotateFlipType.Rotate180FlipNone); break;
				case 4: img.RotateFlip(RotateFlipType.Rotate180FlipX); break;
				case 5: img.RotateFlip(RotateFlipType.Rotate90FlipX); break;
				case 6: img.RotateFlip(RotateFlipType.Rotate90FlipNone); break;
				case 7: img.RotateFlip(RotateFlipType.Rotate270FlipX); break;
				case 8: img.RotateFlip(RotateFlipType.Rotate270FlipNone); break;
			}
		}

		private static byte[] readAll(InputStream stream) {
			System.IO.MemoryStream ms = new System.IO.MemoryStream();
			byte[] buf = new byte[8192];
			int n;
			while ((n = stream.read(buf, 0, buf.Length)) > 0) {
				ms.Write(buf, 0, n);
			}
			return ms.ToArray();
		}
	}
}
