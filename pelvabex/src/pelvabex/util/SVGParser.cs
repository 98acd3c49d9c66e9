using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using shared.valderen.svg;

namespace pelvabex.util
{
	/// <summary>
	/// Renders an SVG icon (read from a stream) into an image of the given size, inside a border
	/// of the given width; one colour of the drawing may be replaced by another. The drawing is
	/// stretched to the inner size (Default), kept in proportion and centred (Center), or kept in
	/// proportion and cut to fill it (ScaleFill). The SVG itself is read by the Svg library.
	/// </summary>
	public class SVGParser : java.lang.ObjectJava
	{
		public enum SvgImageMode
		{
			Default,
			Center,
			ScaleFill
		}

		public static SVG getSVGFromInputStream(java.io.InputStream istr, int width, int height, int border, string name)
		{
			return getSVGFromInputStream(istr, width, height, 0, 0, SvgImageMode.Default, border, name);
		}

		/// <summary>
		/// search_hex/replace_hex (0xRRGGBB): fills and strokes of the search colour are drawn
		/// in the replace colour; 0 for both leaves the colours.
		/// </summary>
		public static SVG getSVGFromInputStream(java.io.InputStream istr, int width, int height, int search_hex, int replace_hex, SvgImageMode mode, int border, string name)
		{
			byte[] data = readAll(istr);
			Svg.SvgDocument doc;
			try
			{
				doc = Svg.SvgDocument.Open<Svg.SvgDocument>(new System.IO.MemoryStream(data));
			}
			catch (Exception e)
			{
				throw new SVGParseException("SVG \"" + name + "\": " + e.Message);
			}
			if (search_hex != 0 || replace_hex != 0)
			{
				replaceColor(doc, search_hex, replace_hex);
			}
			int innerW = Math.Max(1, width - 2 * border);
			int innerH = Math.Max(1, height - 2 * border);
			SizeF size = doc.GetDimensions();
			float sw = size.Width > 0 ? size.Width : innerW;
			float sh = size.Height > 0 ? size.Height : innerH;
			float scaleX = innerW / sw;
			float scaleY = innerH / sh;
			if (mode == SvgImageMode.Center)
			{
				scaleX = scaleY = Math.Min(scaleX, scaleY);
			}
			else if (mode == SvgImageMode.ScaleFill)
			{
				scaleX = scaleY = Math.Max(scaleX, scaleY);
			}
			Bitmap bitmap = new Bitmap(Math.Max(1, width), Math.Max(1, height), PixelFormat.Format32bppArgb);
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.Clear(Color.Transparent);
				g.SetClip(new Rectangle(border, border, innerW, innerH));
				g.TranslateTransform(border + (innerW - sw * scaleX) / 2, border + (innerH - sh * scaleY) / 2);
				g.ScaleTransform(scaleX, scaleY);
				doc.Draw(g);
			}
			javax.microedition.lcdui.Image image = new javax.microedition.lcdui.Image(bitmap, true);
			return new SVG(image, new SVG.Rect(0, 0, width, height));
		}

		private static void replaceColor(Svg.SvgElement element, int search_hex, int replace_hex)
		{
			Color search = Color.FromArgb(255, (search_hex >> 16) & 0xFF, (search_hex >> 8) & 0xFF, search_hex & 0xFF);
			Svg.SvgColourServer replace = new Svg.SvgColourServer(Color.FromArgb(255, (replace_hex >> 16) & 0xFF, (replace_hex >> 8) & 0xFF, replace_hex & 0xFF));
			if (element.Fill is Svg.SvgColourServer && sameRgb(((Svg.SvgColourServer) element.Fill).Colour, search))
			{
				element.Fill = replace;
			}
			if (element.Stroke is Svg.SvgColourServer && sameRgb(((Svg.SvgColourServer) element.Stroke).Colour, search))
			{
				element.Stroke = replace;
			}
			foreach (Svg.SvgElement child in element.Children)
			{
				replaceColor(child, search_hex, replace_hex);
			}
		}

		private static bool sameRgb(Color a, Color b)
		{
			return a.R == b.R && a.G == b.G && a.B == b.B;
		}

		private static byte[] readAll(java.io.InputStream istr)
		{
			java.io.ByteArrayOutputStream baos = new java.io.ByteArrayOutputStream();
			byte[] buf = new byte[4096];
			int n;
			while ((n = istr.read(buf)) > 0)
			{
				baos.write(buf, 0, n);
			}
			return baos.toByteArray();
		}
	}
}
