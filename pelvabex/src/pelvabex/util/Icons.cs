/*
 * Loads icon images from bundled resources or file paths, renders SVGs at an IconStyle's size with
 * optional colour replacement, and composes results: box backgrounds with a centred symbol, POI
 * backgrounds with an overlay, a symbol with a text caption, or a symbol with a corner overlay.
 * Most requests go through getIcon(style, state, name, useCache), which checks the cache, builds
 * the image with getBackground and getSymbol, and stores any non-null result. The static cache
 * holds two kinds of keys: getCacheName keys from the styled path, and a plain name or name + "_g"
 * from the name-only getIcon. POI images are kept per icon name in cachedPois under a lock on
 * typeof(Icons). reset replaces cachedPois and re-reads the style set, but it does not clear the
 * general image cache.
 */
using System;

using java.io;

using shared.valderen.util;
using shared.valderen.svg;
using shared.valderen.microedition.lcdui;
using valderen.platform;
using valderen.resource;

using javax.microedition.io;
using javax.microedition.io.file;
using javax.microedition.lcdui;
using javax.microedition.midlet;

using Object = System.Object;

namespace pelvabex.util
{
public class Icons : java.lang.ObjectJava
{
	public static java.lang.Class mResClass = new Icons().getClass();
	
	/// <summary>
	/// Untyped table of Images shared by both getIcon families: styled entries are keyed by
	/// getCacheName(style, state, name), and name-only entries by the raw name or name + "_g" for
	/// grey copies.
	/// </summary>
	public static java.util.Hashtable cache = new java.util.Hashtable();
	/// <summary>
	/// One CachedPoiIcon per POI icon name, created the first time getPoiIcon sees that name and
	/// only touched while holding the typeof(Icons) lock.
	/// </summary>
	public static java.util.Hashtable<String, CachedPoiIcon> cachedPois = new java.util.Hashtable<String, CachedPoiIcon>();
	
	/// <summary>
	/// Read once when the type is initialised; reset replaces it, which changes which style objects
	/// later requests use.
	/// </summary>
	public static IconStyleSet mIconStyleSet = Platform.Instance.getIconStyleSet();
	
	public static Image getDialogIcon(String name)
	{
		return getDialogIcon(name, false);
	}
	
	public static Image getDialogIconBorder(String name)
	{
		return getIcon(mIconStyleSet.ListsStyle.withBorder(new IconStyle.BorderInfo(true, true, 10)),
				IconState.Default, name);
	}
	
	public static Image getDialogIcon(String name, bool highlighted)
	{
		// The highlight flag only selects the state, and the state is part of the cache key, so
		// highlighted and plain versions are cached separately.
		IconState state = highlighted ? IconState.DefaultGreen : IconState.Default;
		Image img = getImageFromCache(mIconStyleSet.ListsStyle, state, name);
		if (img == null)
		{
			img = getIcon(mIconStyleSet.ListsStyle, state, name);
			putImageInCache(mIconStyleSet.ListsStyle, state, name, img);
		}
		return img;
	}
	
	public static Image getIconSelected(String iconnameOrig, bool selected)
	{
		if (iconnameOrig == null)
			return null;
		
		String iconname = iconnameOrig;
		
		// Selected maps to Default and unselected maps to Disabled; caching happens inside
		// getIcon.
		IconState state = selected ? IconState.Default : IconState.Disabled;
		return getIcon(mIconStyleSet.ListsStyle, state, iconname);
	}
	
	public static Image getIcon(String name)
	{
		// Defaults: cache on, dummy image for missing files, colour, and single = false when the
		// stream is looked up.
		return getIcon(name, true, true, false, false);
	}
	
	public static Image getIcon(String name, bool useCache)
	{
		return getIcon(name, useCache, true, false, false);
	}
	
	public static Image getPoiIconInternal(String iconName, bool selected)
	{
		// C# locks are re-entrant, so getPoiIcon can take the same typeof(Icons) lock again
		// without blocking this thread.
		lock (typeof(Icons)) return getPoiIcon(iconName, selected, false);
	}
	
	public static Image getPoiIcon(String iconName, bool selected, bool disabled)
	{
		lock (typeof(Icons))
		{
			CachedPoiIcon cachedPoiIcon = null;
			
			// A null name skips cachedPois, and the internal call falls back to the bare
			// background image.
			if (iconName == null)
				return getPoiIconInternal(cachedPoiIcon, selected, disabled);

			cachedPoiIcon = cachedPois.get(iconName);

			if (cachedPoiIcon == null)
			{
				cachedPoiIcon = new CachedPoiIcon(iconName);
				cachedPois.put(iconName, cachedPoiIcon);
			}

			return getPoiIconInternal(cachedPoiIcon, selected, disabled);
		}
	}
	
	public static Image getPoiIconInternal(CachedPoiIcon poiIcon, bool selected, bool disabled)
	{
		// Builds the background file name, e.g. selected and disabled give
		// "poi_selected_disabled.svg", and neither gives "poi.svg".
		String background = selected ? "poi_selected" : "poi";
		if (disabled)
			background += "_disabled";
		background += ".svg";

		if (poiIcon != null)
		{
			// getCachedPoiIcon hands back the slot for this selected/disabled combination; after a
			// composed image is stored there, it is returned without drawing again.
			CachedIcon cachedIcon = poiIcon.getCachedPoiIcon(selected, disabled);
			
			if (cachedIcon.mIcon != null)
				return cachedIcon.mIcon;

			Image icon = null;

			if (poiIcon.mIconName != null)
			{
				// Both images are fetched with useCache false, so the overlay is drawn onto a
				// fresh background rather than onto an instance held in the shared cache.
				icon = getIcon(mIconStyleSet.PoiStyle, IconState.Default, background, false);
				Image iconOverlay = getIcon(mIconStyleSet.PoiOverlayStyle, IconState.DefaultPoiOverlay,
						poiIcon.mIconName, false);

				if (icon != null && iconOverlay != null)
				{
					Graphics graphics = icon.getGraphics();
					// The same offset is used for x and y, e.g. a 48-pixel background and a
					// 32-pixel overlay give (8, 8).
					int drawPosition = (icon.getWidth() - iconOverlay.getWidth()) / 2;
					graphics.drawImage(iconOverlay, drawPosition, drawPosition, 5);
				}

				// If the background failed to load, null is stored, so the next request for this
				// slot tries again.
				cachedIcon.mIcon = icon;
				return icon;
			}
		}
		// Reached when there is no POI entry or it has no icon name: the bare background is
		// returned through the cached path.
		return getIcon(mIconStyleSet.PoiStyle, IconState.Default, background);
	}
	
	public static Image createImageFromStream(InputStream istr, String name, IconStyle style)
	{
		// The extension test ignores case; SVGs are rasterised at the style's size with its
		// border, and anything else is decoded as a bitmap with createAlphaImage.
		if (name.ToLower().EndsWith(".svg"))
		{
			var svgImage = SVGParser.getSVGFromInputStream(istr, style.mImageWidth, style.mImageHeight,
					style.getBorder(), name);
			return svgImage.getImage();
		}
		return Image.createAlphaImage(istr);
	}
	
	public static Image getBackground(String name, IconStyle style)
	{
		InputStream istr = null;
		try
		{
			// Errors while opening or decoding are logged with their message, and the method
			// returns null.
			istr = getInputStream(name, true);
			if (istr != null)
				return createImageFromStream(istr, name, style);
		} catch (System.Exception e)
		{
			Log.println(e.Message);
		}
		return null;
	}
	
	public static Font findOptimalFont(Graphics gr, int maxWidth, int maxHeight, String text)
	{
		// Tries 15dp, 13dp and 11dp in that order and returns the first font whose height and text
		// width fit the area minus a 1dp margin on each side, or null if none fits; e.g. at one
		// pixel per dp and maxWidth 48, the text must be at most 46 pixels wide.
		int fontHeight = MIDlet.dpToPx(15);
		int jump = MIDlet.dpToPx(2);
		int borderDist = MIDlet.dpToPx(1); // So there is a white border around the font

		int testWidth = maxWidth - 2 * borderDist;
		int testHeight = maxHeight - 2 * borderDist;

		for (int i = 0; i < 3; i++)
		{
			Font tempFont = Font.getFontOfSize(fontHeight);
			int varHeight = tempFont.getHeight();
			int varWidth = tempFont.stringWidth(text);
			if (varHeight <= testHeight && varWidth <= testWidth)
			{
				return tempFont;
			}
			fontHeight -= jump;
		}
		return null;
	}

	/// <param name="name"> "X.svg" </param>
	/// <returns> A image from the "x.svg" file </returns>
	public static Image getSymbol(String name, String searchColor, String replaceColor, IconStyle style)
	{
		// if name is null, svg is not needed, but may be used as a color dummy
		if (name != null && name.ToLower().EndsWith(".svg"))
		{
			InputStream istr = null;
			// Any exception while reading or rendering is swallowed, and the method returns null.
			try
			{
				istr = getInputStream(name, true);
				if (istr != null)
				{
					// Colour strings in "#rrggbb" form become ints; other strings become 0, which
					// is what the overlay call below gets by passing "".
					int searchHex = getHex(searchColor);
					int replaceHex = getHex(replaceColor);
					SVGParser.SvgImageMode scaleMode = SVGParser.SvgImageMode.Default;

					// Only the two NoBox backgrounds change the SVG scale mode; every other
					// background keeps Default.
					if (style.mBackground == IconStyle.BackgroundStyle.NoBoxCenter)
						scaleMode = SVGParser.SvgImageMode.Center;
					else if (style.mBackground == IconStyle.BackgroundStyle.NoBoxScaleFill)
						scaleMode = SVGParser.SvgImageMode.ScaleFill;

					// With a caption, the symbol is shrunk to 75% and placed top-centre, and the
					// strip left at the bottom holds the text; e.g. a 64x64 style gives a 48x48
					// symbol at x = 8, and a 64x16 area for findOptimalFont.
					if (style.getText() != null)
					{
						float shortenRatio = 0.75f;

						Image finalPicture = Image.createImage(style.mImageWidth, style.mImageHeight, true);

						int shortenedWidth = (int)(style.mImageWidth * shortenRatio);
						int shortenedHeight = (int)(style.mImageHeight * shortenRatio);

						Image image = SVGParser.getSVGFromInputStream(istr, shortenedWidth, shortenedHeight, searchHex, replaceHex, scaleMode, style.getBorder(), name).getImage();

						Graphics graphics = finalPicture.getGraphics();
						graphics.drawImage(image, (style.mImageWidth - shortenedWidth) / 2, 0, 5);

						graphics.setColor(255, 255, 255, 255);
						Font font = findOptimalFont(graphics, style.mImageWidth, style.mImageHeight - shortenedHeight, style.getText());

						// If no font size fits the strip, the caption is left out and the image
						// still holds the shrunk symbol.
						if (font != null)
						{
							int fontSize = font.getHeight();
							graphics.setFont(font);
							// Centres the text vertically in the strip: strip 16, font height 12
							// gives margin 2 and y = 64 - 12 - 2 = 50.
							int margin = (style.mImageHeight - shortenedHeight - fontSize) / 2;
							graphics.drawString(style.getText(), style.mImageWidth / 2, style.mImageHeight - fontSize - margin, 20);
						}

						return finalPicture;
					}

					Image symbol = SVGParser.getSVGFromInputStream(istr, style.mImageWidth, style.mImageHeight, searchHex, replaceHex, scaleMode, style.getBorder(), name).getImage();

					// The overlay is rendered by a recursive getSymbol call using the bottom-left
					// overlay style, which supplies both its size and its drawing offset.
					if (style.getOverlayIcon() != null)
					{
						IconStyle overlayStyle = style.getOverlayStyleBottomLeft();

						Image combinedImage = Image.createImage(style.mImageWidth, style.mImageHeight, true);
						Graphics graphics = combinedImage.getGraphics();
						graphics.drawImage(symbol, 0, 0, 5);

						Image overlaySymbol = getSymbol(style.getOverlayIcon(), "", "", overlayStyle);
						graphics.drawImage(overlaySymbol, overlayStyle.getOffsetInfo().getOffsetX(), overlayStyle.getOffsetInfo().getOffsetY(), 5);

						return combinedImage;
					}

					return symbol;
				}
			} catch (System.Exception)
			{
			}
		}
		// Also reached for null or non-SVG names and for resources that cannot be found.
		return null;
	}
	
	public static int getHex(String name)
	{
		// name must not be null; e.g. "#FF0000" gives 0xFF0000, while "red", "" or "#zz" give 0.
		if (!name.StartsWith("#"))
			return 0;
		try
		{
			return java.lang.IntegerJava.parseInt(name.Substring(1), 16);
		} catch (java.lang.NumberFormatException)
		{
			return 0;
		}
	}
	
	public static String getCacheName(IconStyle style, IconState state, String name)
	{
		// The key is plain string concatenation of the name and the string forms of style and
		// state, so two style/state pairs share a cache entry whenever those strings are equal.
		return name + style + state;
	}

	public static Image getImageFromCache(IconStyle style, IconState state, String name)
	{
		String cacheName = getCacheName(style, state, name);
		return (Image) cache.get(cacheName);
	}

	public static void putImageInCache(IconStyle style, IconState state, String name, Image img)
	{
		String cacheName = getCacheName(style, state, name);
		// Null results are never cached, so a failed load is retried on the next request.
		if (img != null)
		{
			cache.put(cacheName, img);
		}
	}

	public static Image getIcon(IconStyle style, IconState state, String name)
	{
		return getIcon(style, state, name, true);
	}
	
	public static Image getIcon(IconStyle style, IconState state, String name, bool useCache)
	{
		// A null state is treated as Default before the cache key is built.
		if (state == null)
		{
			state = IconState.Default;
		}
		
		Image img = null;
		Image smallImg = null;
		
		if (useCache)
		{
			img = getImageFromCache(style, state, name);
		}
		
		if (img == null)
		{
			if (style.mBackground == IconStyle.BackgroundStyle.Box)
			{
				// Box styles draw a background and centre the recoloured symbol on
				// it; other styles use the symbol alone.
				img = getBackground(state.getBackground(), IconStyle.forBackground(style)); // Draw Normal
															// Picture,(Border at
															// this width)
				smallImg = getSymbol(name, state.getSrcColor(), state.getDstColor(), IconStyle.forOverlay(style));


				// When no symbol could be rendered (e.g. a non-SVG name or a missing file), the
				// name-only getIcon loads the file directly, with its dummy-image fallback.
				if (smallImg == null)
				{
					img = getIcon(name);
				}
				else
				{
					int drawPosX = 0;
					int drawPosY = 0;

					// Centres the symbol on the background, e.g. 64x64 and 40x40 give (12, 12);
					// the symbol is recycled once it has been drawn. If the background is missing,
					// img stays null and this call returns null.
					if (img != null)
					{
						drawPosX = (int)(((float) img.getWidth() - smallImg.getWidth()) / 2);
						drawPosY = (int)(((float) img.getHeight() - smallImg.getHeight()) / 2);
						
						img.getGraphics().drawImage(smallImg, drawPosX, drawPosY, 5);
						smallImg.recycle();
					}
				}
			}
			else
			{
				img = getSymbol(name, state.getSrcColor(), state.getDstColor(), style);
			}
			
			// Goes through putImageInCache, so a null result is not stored.
			if (useCache)
			{
				putImageInCache(style, state, name, img);
			}
		}
		return img;
	}
	
	
	public static Image getIcon(String name, bool useCache, bool use_dummy_image, bool gray, bool single)
	{
		Image icon = null;
		// Lookups in the cache happen even when useCache is false; the flag only controls writes.
		if (gray)
		{
			icon = (Image) cache.get(name + "_g");
		}
		else
		{
			icon = (Image) cache.get(name);
		}
		if (icon == null)
		{
			InputStream istr = null;
			try
			{
				// Resource names are sized lookups; names starting with '/' are opened as files.
				istr = getInputStream(name, single);
				if (istr != null)
				{
					// Non-box loading uses the small hot-icon style's size when rasterising SVGs.
					icon = createImageFromStream(istr, name, mIconStyleSet.HotIconSmallStyle);
					if (useCache)
						cache.put(name, icon);
				}
				else
				{
					// For a missing file, the dummy image is only used when caching is on; with
					// caching off, icon stays null and null is returned further down.
					if (useCache)
					{
						if (use_dummy_image == true)
						{
							icon = getIcon(mIconStyleSet.ListsStyle, IconState.Default, "dummy.svg");
							if (icon != null)
								cache.put(name, icon);
						}
						else
						{
							return null;
						}
					}
				}
			} catch (System.Exception e)
			{
				// Failures are logged without UI, and icon keeps whatever it held, normally null.
				Log.logErrorNoUi("#Icon not found! \"" + name + "\"!", e);
			}
			finally
			{
				// The stream is always closed, and errors from close are ignored.
				if (istr != null)
				{
					try
					{
						istr.close();
					} catch (System.Exception)
					{
					}
				}
			}
			
			if (gray && icon != null)
			{
				Image gray_icon = null;
				// A ready-made grey version from IImageEx is preferred; otherwise a grey copy is
				// drawn pixel by pixel.
				if (icon is IImageEx)
				{
					gray_icon = ((IImageEx) icon).getGrayImage();
				}
				if (gray_icon == null)
				{
					gray_icon = Image.createImage(icon.getWidth(), icon.getHeight());
					GraphicsImage.drawImageGray(gray_icon.getGraphics(), icon, 0, 0, 5);
				}
				
				// The colour original is recycled only if the cache does not hold it, so a cached
				// colour icon stays usable.
				if (!cache.containsValue(icon))
				{
					icon.recycle();
				}
				
				if (useCache)
					cache.put(name + "_g", gray_icon);
				
				return gray_icon;
			}
		}
		return icon;
	}

	public static byte[] getIconBytes(String name, bool single)
	{
		// Reads the whole stream in 512-byte chunks until read returns a negative count; null if
		// the stream cannot be found.
		InputStream istr = getInputStream(name, single);
		if (istr != null)
		{
			ByteArrayOutputStream baos = new ByteArrayOutputStream();
			byte[] buf = new byte[512];
			while (true)
			{
				int bytesRead = istr.read(buf);
				if (bytesRead < 0)
				{
					break;
				}
				baos.write(buf, 0, bytesRead);
			}
			istr.close();
			return baos.toByteArray();
		}
		return null;
	}

	public static InputStream getInputStream(String name, bool single)
	{
		// Any name not starting with '/' is a resource lookup, e.g. "icons/a.svg"; "/sd/a.svg" is
		// opened read-only through Connector and returns null if the file does not exist.
		if (name.IndexOf('/') != 0)
		{
			return ResourceHelper.getSizedResourceAsStream(name, single);
		}
		else
		{
			FileConnection connection = (FileConnection) Connector.open(name, Connector.READ);
			if (connection.exists())
			{
				return connection.openInputStream();
			}
		}
		return null;
	}
	
	public static Image getMapDialogIcon(bool atlas, bool valid, bool opened, bool isNew)
	{
		IconStyle style = mIconStyleSet.ListsStyle;
		
		if (isNew)
		{
			// New maps get "newovl.svg" as an overlay, which getSymbol draws at the bottom-left of
			// the symbol.
			style = style.withOverlay("newovl.svg");
		}
		
		if (atlas)
		{
			// For atlases, the opened flag is not used; validity alone picks Default or Disabled.
			if (valid)
			{
				return getIcon(style, IconState.Default, "atlas.svg");
			}
			else
			{
				return getIcon(style, IconState.Disabled, "atlas.svg");
			}
		}
		else
		{
			IconState state = valid ? IconState.Default : IconState.Disabled;
			if (opened)
			{
				return getIcon(style, state, "map_open.svg");
			}
			else
			{
				return getIcon(style, state, "map.svg");
			}
		}
	}
	
	public static void reset()
	{
		cachedPois = new java.util.Hashtable<String, CachedPoiIcon>();
		mIconStyleSet = Platform.Instance.getIconStyleSet();
	}
	
	public static Image getDifficultyIcon(String name, int r)
	{
		return getDialogIcon(name);
	}
	
	public static Image[] getIcons(String[] names)
	{
		Image[] icons = new Image[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			// Each name goes through the default name-only getIcon, and each result keeps the same
			// index as its name.
			icons[i] = getIcon(names[i]);
		}
		return icons;
	}
}
}
