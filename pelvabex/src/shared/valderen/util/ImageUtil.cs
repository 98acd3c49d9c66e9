/*
 * Builds lcdui Images from streams and byte arrays, draws placeholder images, and converts images
 * to and from base64 JPEG. The stream overload closes the stream whether decoding succeeds or
 * throws. For a pelvabex FileInputStream that already holds a byte array, it decodes that whole
 * array instead of streaming. Placeholders are drawn on newly created images: a gray frame with a
 * centred icon, or a grid of randomly shaded rounded squares that falls back to the gray frame if
 * drawing throws. The icon is loaded once and kept in static fields shared by all callers.
 */
using System;
using java.lang;
using java.util;
using java.io;
using javax.microedition.lcdui;

using valderen.microedition.lcdui;
using valderen.platform;
using valderen.util;
using shared.valderen.io;
using shared.valderen.lang;
using shared.valderen.log;

namespace shared.valderen.util
{
	
	/// <summary> Some utility methods to work with images, eg create thumbnails 
	/// 
	/// </summary>
	
	public class ImageUtil:ObjectJava
	{
		
		public static int BLOCKS = 2;
		
		/// <summary>jpg image header 
		/// </summary>
		public static byte[] JPG_PATCH = new byte[]{0xFF, 0xD8, 0xFF, 0xE0};
		
		
		/// <summary>
		/// Delegates with mutable set to false.
		/// </summary>
		public static Image getImage(InputStream in2)
		{
			return ImageUtil.getImage(in2, false);
		}
		
		/// <summary> Reads an image from InputStream and creates an Image.
		/// 
		/// </summary>
		/// <param name="in">InputStream of an image file, may not be null. Use :http://developer.sonyericsson.com/wiki/Sonyericsson_Getting_Image_And_Media_By_URL
		/// </param>
		/// <returns> Image
		/// </returns>
		/// <throws>  IOException if the stream is null </throws>
		public static Image getImage(InputStream in2, bool mutable)
		{
			Image img = null;
			if (in2 != null)
			{
				try
				{
					// A FileInputStream that holds a byte array is decoded from that array. Any
					// other stream, including a FileInputStream without an array, goes to
					// Image.createImage with the mutable flag.
					if (in2 is pelvabex.io.FileInputStream)
					{
						if (((pelvabex.io.FileInputStream) in2).hasByteArray())
						{
							var byteArray = ((pelvabex.io.FileInputStream) in2).readFully();
							if (byteArray != null)
							{
								var applyExifNotRequired = false; // exif orientation auf Android durchführen? 
								// False is passed as the fourth argument here, and the mutable
								// parameter is not used on this path.
								img = Image.createImage(byteArray, 0, byteArray.Length, applyExifNotRequired);
							}
						} else
						{
							img = Image.createImage(in2, mutable);
						}
					} else
					{
						img = Image.createImage(in2, mutable);
					}
				} catch (System.Exception t)
				{
					if (t != null)
					{
						throw t;
					}
					Log.logError(StringTable.mError_0109, t);
				} finally
				{
					// Closing in finally means the caller's stream is always consumed and closed,
					// including when createImage throws.
					in2.close();
				}
			} else
			{
				// A null stream is rejected with an IOException instead of returning null.
				throw new java.io.IOException(StringTable.mError_0110);
			}
			return img;
		}
		
		/// <summary>
		/// Decodes the whole array from offset 0. A null array throws IOException, and decoding
		/// errors propagate to the caller.
		/// </summary>
		public static Image getImage(byte[] in2)
		{
			Image img = null;
			if (in2 != null)
			{
				try
				{
					img = Image.createImage(in2, 0, in2.Length);
				}
				catch (System.Exception err)
				{
					if (err != null)
					{
						throw err;
					}
					Log.logError(StringTable.mError_0109, err);
				}
			}
			else
			{
				throw new java.io.IOException(StringTable.mError_0110);
			}
			return img;
		}
		
		/// <summary>
		/// Icon for defaultImage, loaded on first use. mOff is half its width, and the same offset
		/// is used on both axes.
		/// </summary>
		public static Image mImage;
		public static int mOff;
		
		public static Image whiteImage(int width, int height)
		{
			Image img = GraphicsImage.createImage(width, height, false);
			Graphics g = img.getGraphics();
			g.setColor(0xFFFFFF);
			g.fillRect(0, 0, width, height);
			return img;
		}
		
		/// <summary>
		/// Gray fill with a blue outline and the cached icon in the middle. For a 100x80 image and
		/// a 24-pixel-wide icon, mOff is 12 and the icon is drawn at (38, 28).
		/// </summary>
		public static Image defaultImage(int width, int height)
		{
			Image img = GraphicsImage.createImage(width, height, false);
			Graphics g = img.getGraphics();
			g.setColor(unchecked((int)0xFFDDDDDD));
			g.fillRect(0, 0, width, height);
			g.setColor(0x0000FF);
			g.drawRect(0, 0, width, height);

			// The first caller loads the icon and every later call reuses it. No lock guards this
			// first load.
			if (mImage == null)
			{
				mImage = LibMain.getContext().getIcon(LibMain.getContext().getIconStyleSet().ListsStyle, IconState.Default, "map.svg");
				mOff = mImage.getWidth() / 2;
			}
			g.drawImage(mImage, (width / 2) - mOff, (height / 2) - mOff, 5);
			return img;
		}

		/// <summary>
		/// Tiles the image with rounded squares in a random dark gray. Each has a lighter inner
		/// square offset down and right by a third of its size.
		/// </summary>
		public static Image defaultImagePattern(int width, int height)
		{
			Image pattern = null; 
			try
			{
				pattern = Image.createImage(width, height);
				Graphics g = pattern.getGraphics();
				RandomJava r = new RandomJava();
				
				// The cell size is one twentieth of the longer side, divided as integers before
				// the float conversion. For 200x120, maxSize is 10, rect 7, gap 10, halfGap 1 and
				// shadow 2.
				float maxSize = (width<height?height:width)/20;
				
				int rectsize = (int)((maxSize/4)*3);
				int gapsize = (int)(maxSize);
				int halfGap = (gapsize-rectsize)/2;
				int shadowSize = rectsize/3;
				
				// The remainder that does not fill a whole cell is halved into the start margin
				// and spread over the step. For width 205 and gap 10, xOff is 5, xGap is 10 + 5/20
				// = 10, and xstart is 2.
				int xOff = width%gapsize;
				int yOff = height%gapsize;
				
				
				// A side shorter than one cell makes width/gapsize zero, so the division throws. A
				// longer side under 20 pixels makes gapsize zero, so the modulo throws. The catch
				// turns either case into defaultImage.
				int xGap = gapsize + (xOff/(width/gapsize));
				int yGap = gapsize + (yOff/(height/gapsize));
				
				int xstart = xOff/2;
				int ystart = yOff/2;
				
				// Light background gray that the squares are drawn on.
				int plateau = 240;
				
				int xmax = width - xOff;
				int ymax = height - yOff;
				
				
				g.setColor(plateau, plateau, plateau);
				g.fillRect(0, 0, width, height);
				
				for (int x = xstart; x < xmax; x += xGap)
				{
					for (int y = ystart; y < ymax; y += yGap)
					{
						// rect + random
						int lum = plateau - 90 + r.nextInt(50);
						
						// The outer square's luminance is 150 to 199. The inner square is 20
						// brighter, 170 to 219.
						g.setColor(lum, lum, lum);
						g.fillRoundRect(halfGap + x, halfGap + y, rectsize, rectsize, 6, 6);
						
						lum = lum + 20;
						
						g.setColor(lum, lum, lum);
						g.fillRoundRect(halfGap + x + shadowSize, halfGap + y + shadowSize, rectsize - shadowSize, rectsize - shadowSize, 4, 4);
					}
				}
				
			}
			catch (System.Exception)
			{
				// Any drawing failure yields the plain gray placeholder instead.
				return ImageUtil.defaultImage(width, height);
			}
			return pattern;
			
		}

		/// <summary>
		/// Encodes the image as JPEG in memory and returns the bytes as base64 through the given
		/// encoder. fromJpgBase64 reverses this by decoding the base64 and reading the bytes with
		/// Image.createImage.
		/// </summary>
		public static string toJpgBase64(Image image, IBase64Encoder encoder)
		{
			var strm = new ByteArrayOutputStream();
			image.saveJpg(strm);
			return encoder.convertToBase64String(strm.toByteArray());
		}

		public static Image fromJpgBase64(string base64, IBase64Encoder encoder)
		{
			return Image.createImage(new ByteArrayInputStream(encoder.convertFromBase64String(base64)));
		}
	}
}
