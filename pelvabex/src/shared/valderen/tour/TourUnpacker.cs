/*
 * Turns a line-based tour description into one HTML string and gathers the images it refers to.
 * unpack resolves the tour file; a .pk path is redirected through the tour.trk track inside it.
 * parseTourFile then feeds each line through the filter and into HtmlRewritingParser, which writes
 * tags and text into a StringRenderTarget. While tags are written, each img src is recorded in
 * mResources. In embed mode the image bytes become base64 data URIs in the HTML; otherwise
 * extractResources copies the files into destDir after parsing. Resource reads go through
 * file2data, which uses the external provider for paths starting with '#' and FileDB for the rest.
 */
using System;
using java.io;
using java.lang;
using shared.valderen.io;
using shared.valderen.util;
using shared.valderen.track;
using java.util;
using FileIo = pelvabex.io.FileIo;
using TrackUtil = pelvabex.track.TrackUtil;

namespace shared.valderen.tour
{
	public partial class TourUnpacker : ObjectJava
	{
		public const String HtmlEmbeddedImagePraefix = "data:image/png;base64,";

		public IExternalResourceProvider mExternalResourceProvider;
		/// <summary>
		/// Image src values met during one unpack, mapped to a data URI in embed mode or to an
		/// empty string; cleared at the start of each unpack.
		/// </summary>
		public Hashtable mResources;
		public IBase64Encoder mBase64Encoder;
		public ITourUnpackerFilter mFilter;
		/// <summary>
		/// Read buffer shared by every file2data call on this instance.
		/// </summary>
		public byte[] mBuffer;
		public String HtmlHeader;
		public String HtmlFooter;

		private void initMembers()
		{
			mResources = new Hashtable();
			mBuffer = new byte[2048];
			HtmlHeader = "<html><header></header><body>";
			HtmlFooter = "</body></html>";
		}

		public TourUnpacker(IExternalResourceProvider prov, ITourUnpackerFilter filter)
		{
			initMembers();
			this.mExternalResourceProvider = prov;
			this.mFilter = filter;
			// A null filter is replaced by TourDescriptionModifierIPhone, so mFilter is set after
			// construction.
			if (mFilter == null)
			{
				mFilter = new TourDescriptionModifierIPhone();
			}
		}

		public virtual void setBase64Encoder(IBase64Encoder base64)
		{
			this.mBase64Encoder = base64;
		}

		public virtual String unpack(String tour_file_name, String destDir, bool embed)
		{
			String result = null;
			mResources.clear();

			String tfile = tour_file_name;
			if (StringEx.endsWith(tour_file_name, ".pk")) //special for track files
			{
				String tfile_pk = tour_file_name + "/tour.trk";
				InputStream @is = null;
				@is = file2stream(tfile_pk, tfile_pk);
				if (@is != null)
				{
					Track track = new Track(new TrackParameters(), @is);
					@is.close();
					@is = null;
					track.setName(tfile_pk);
					tfile = TrackUtil.getFullPathDocumentUrl(track);
				}
			}

			// Everything before the last '/': "tours/a/tour.txt" gives "tours/a", against which
			// relative image paths are resolved.
			String baseDir = StringEx.substring(tfile, 0, StringEx.lastIndexOf(tfile, '/'));
			InputStream tourStream = file2stream(tfile, tfile);
			if (tourStream != null)
			{
				try
				{
					result = parseTourFile(baseDir, tourStream, destDir, embed);
				}
				finally
				{
					tourStream.close();
				}
			}
			else
			{
				throw new Exception("Tour file not found \"" + tfile + "\"!");
			}

			// Extraction must follow parsing, since parsing is what fills mResources.
			if (!embed)
			{
				extractResources(baseDir, destDir);
			}
			return result;
		}

		/// <summary>
		/// Maps cr and sep to br; a sep tag also loses its attributes, which are cleared before
		/// onStartTag writes them.
		/// </summary>
		public virtual String translateTagName(String tagname, Hashtable tag)
		{
			if (tagname.Equals("cr"))
			{
				return "br";
			}

			if (tagname.Equals("sep"))
			{
				if (tag != null)
				{
					tag.clear();
				}
				return "br";
			}
			return tagname;
		}
		/// <param name="baseDir">Directory of tour-file </param>
		/// <param name="is_tour_pk"> inputstream of tour.pk file </param>
		/// <param name="destDir"> Directory of cache on the device </param>
		public virtual String parseTourFile(String baseDir, InputStream is_tour_pk, String destDir, bool embed)
		{
			StringRenderTarget sb = new StringRenderTarget();
			XmlLineParser parser = new HtmlRewritingParser(baseDir, embed, sb, this);

			// The default header is written unless the filter's beginDocument returns true; the
			// same rule applies to the footer and endDocument.
			if (mFilter == null || !mFilter.beginDocument(parser, sb))
			{
				sb.append(HtmlHeader);
			}

			BufferedReader2 br = new BufferedReader2(new InputStreamReader(is_tour_pk));
			while (true)
			{
				String line = br.readLine();
				if (line == null)
				{
					break;
				}

				if (mFilter != null)
				{
					if (!mFilter.filterLine(line, parser, sb))
					{
						continue;
					}
				}

				// The newline is added after each loaded line; the parser itself skips line
				// breaks.
				parser.load(line);
				sb.append("\n");
			}

			if (mFilter == null || !mFilter.endDocument(parser, sb))
			{
				sb.append(HtmlFooter);
			}


			return sb.ToString();
		}

		public virtual void extractResources(String baseDir, String destDir)
		{
			Enumeration<object> keys = mResources.keys();
			while (keys.hasMoreElements())
			{
				String resourceLocalPath = (String)keys.nextElement();
				String resourceAbsolutePath = StringHelper.ensureSlashAtTheEnd(baseDir) + resourceLocalPath;
				extractResource(resourceLocalPath, resourceAbsolutePath, destDir);
			}
		}

		public virtual void extractResource(String resourceLocalPath, String resourceAbsolutePath, String destDir)
		{
			// Paths that climb out with '..' are skipped: "../x", "a/../b" and "a/.." are
			// rejected, but "a..b" is not.
			if (leavesBaseDir(resourceLocalPath))
			{
				return;
			}
			byte[] fullDataArray = file2data(resourceLocalPath, resourceAbsolutePath);
			if (fullDataArray == null)
			{
				return;
			}

			(new FileIo2(StringHelper.ensureSlashAtTheEnd(destDir) + resourceLocalPath, 3, fullDataArray)).process();
		}

		private static bool leavesBaseDir(String path)
		{
			if (path == null)
			{
				return false;
			}
			String p = StringHelper.replaceCharWithString(path, '\\', "/");
			return p.Equals("..") || StringEx.startsWith(p, "../") || StringEx.endsWith(p, "/..") || StringEx.indexOf(p, "/../") >= 0;
		}

		/// <summary>
		/// Returns null when file2data yields no data, and throws when no base64 encoder was set.
		/// </summary>
		public virtual String file2base64(String resourceLocalPath, String resourceAbsolutePath)
		{
			byte[] fullDataArray = file2data(resourceLocalPath, resourceAbsolutePath);
			if (fullDataArray == null)
			{
				return null;
			}
			if (mBase64Encoder == null)
			{
				throw new Exception("Kein base64 encoder gesetzt!");
			}
			return mBase64Encoder.convertToBase64String(fullDataArray);
		}

		public virtual InputStream file2stream(String resourceLocalPath, String resourceAbsolutePath)
		{
			return new java.io.ByteArrayInputStream(file2data(resourceLocalPath, resourceAbsolutePath));
		}

		/// <summary>
		/// Paths starting with '#' are requested from the external provider by their local name,
		/// and the method returns null when no provider is set. Other paths are read from FileDB by
		/// absolute path. A stream that cannot be opened throws, and the stream is closed in any
		/// case, with close errors ignored.
		/// </summary>
		public virtual byte[] file2data(String resourceLocalPath, String resourceAbsolutePath)
		{
			InputStream istr = null;
			ByteArrayOutputStream buff = new ByteArrayOutputStream();
			try
			{
				if (StringEx.startsWith(resourceLocalPath, "#"))
				{
					if (this.mExternalResourceProvider != null)
					{
						istr = mExternalResourceProvider.getExternalResourceAsStream(resourceLocalPath);
					}
					else
					{
						return null;
					}
				}
				else
				{

					istr = FileDB.getFile(resourceAbsolutePath, null, 10);
				}

				if (istr == null)
				{
					throw new Exception("could not open resource \"" + resourceAbsolutePath + "\"!");
				}
				// Copies in chunks of up to 2048 bytes until read returns 0 or less.
				while (true)
				{
					int n = istr.read(mBuffer);
					if (n <= 0)
					{
						break;
					}
					buff.write(mBuffer, 0, n);
				}
			}
			finally
			{
				try
				{
					if (istr != null)
					{
						istr.close();
					}
				}
				catch (Exception ignored)
				{
				}
			}
			return buff.toByteArray();
		}
		private class HtmlRewritingParser : XmlLineParser
		{
			private String baseDir;
			private bool embed;
			private StringRenderTarget sb;
			private TourUnpacker This;

			public HtmlRewritingParser(String baseDir, bool embed, StringRenderTarget sb, TourUnpacker This)
			{
				this.baseDir = baseDir;
				this.embed = embed;
				this.sb = sb;
				this.This = This;
			}

			/// <summary>
			/// The filter can drop the whole tag before anything is written.
			/// </summary>
			public override void onStartTag(String tagname, Hashtable tag)
			{
				if (This.mFilter != null)
				{
					if (!This.mFilter.filterStartTagBefore(tagname, tag, sb))
					{
						return;
					}
				}

				if (tagname.Equals("img"))
				{
					String src = (String)tag.get("src");
					if (!This.mResources.contains(src))
					{
						// A failed read leaves data empty, so the embedded src becomes an empty
						// string instead of stopping the parse.
						String data = "";
						if (embed)
						{
							String src2 = src;
							String src2Path = StringHelper.ensureSlashAtTheEnd(baseDir) + src2;
							try
							{
								String base64 = This.file2base64(src2, src2Path);
								if (base64 != null)
								{
									data = TourUnpacker.HtmlEmbeddedImagePraefix + base64;
								}
							}
							catch (Exception ignored)
							{
							}

						}

						This.mResources.put(src, data);
					}

					if (embed)
					{
						String newSrc = (String)This.mResources.get(src);
						tag.put("src", newSrc);
					}

					// The #profil image is preceded by a line break.
					if (src.Equals("#profil"))
					{
						sb.append("<br>");
					}
				}
				else
				{
					if (tagname.Equals("a"))
					{
						String href = (String)tag.get("href");
						// Root-relative links are rebased: '/pics/1.jpg' loses its leading slash
						// and is appended to baseDir.
						if (href != null && StringEx.Length(href) > 0 && StringEx.startsWith(href, "/"))
						{
							try
							{
								href = StringHelper.ensureSlashAtTheEnd(baseDir) + StringEx.substring(href, 1);
								tag.put("href", href);
							}
							catch (Exception ignored)
							{
							}
						}
					}
				}
				// The name is translated first, and attributes are then written in Hashtable
				// enumeration order, not source order.
				tagname = This.translateTagName(tagname, tag);
				Enumeration<object> keys = tag.keys();
				sb.append("<").append(tagname);
				while (keys.hasMoreElements())
				{
					String key = (String)keys.nextElement();
					String value = (String)tag.get(key);
					sb.append(" ").append(key).append("=\"").append(value).append("\"");
				}
				sb.append(">");

				if (This.mFilter != null)
				{
					// Receives the translated name and the rewritten attributes.
					This.mFilter.filterStartTagAfter(tagname, tag, sb);
				}
			}

			public override void onEndTag(String tagname)
			{
				if (This.mFilter != null)
				{
					if (!This.mFilter.filterEndTag(tagname, sb))
					{
						return;
					}
				}

				tagname = This.translateTagName(tagname, null);
				sb.append("</").append(tagname).append(">");
			}

			public override void onTextFound(String txt)
			{
				if (This.mFilter != null)
				{
					if (!This.mFilter.filterTextFound(txt, sb))
					{
						return;
					}
				}
				// Every '|' in text is removed.
				sb.append(StringHelper.replaceCharWithString(txt, '|', ""));
			}
		}
		private class FileIo2 : FileIo
		{
			private byte[] fullDataArray;
			
			public FileIo2(String p0, byte[] fullDataArray) : base(p0)
			{
				this.fullDataArray = fullDataArray;
			}
			
			public FileIo2(String p0, int p1, byte[] fullDataArray) : base(p0, p1)
			{
				this.fullDataArray = fullDataArray;
			}
			
			public FileIo2(String p0, int p1, int p2, byte[] fullDataArray) : base(p0, p1, p2)
			{
				this.fullDataArray = fullDataArray;
			}
			
			public FileIo2(String p0, int p1, object p2, byte[] fullDataArray) : base(p0, p1, p2)
			{
				this.fullDataArray = fullDataArray;
			}
			
			/// <summary>
			/// Ignores both input and context and writes the whole held array to ostream.
			/// </summary>
			public override void process(InputStream istr, OutputStream ostream, object context)
			{
				ostream.write(fullDataArray, 0, fullDataArray.Length);
			}
		}
	}
}
