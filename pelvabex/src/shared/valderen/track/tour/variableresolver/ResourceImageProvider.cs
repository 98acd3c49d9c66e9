using Base64Encoder = valderen.util.Base64Encoder;
using FileIo = pelvabex.io.FileIo;
namespace shared.valderen.track.tour.variableresolver
{
using java.io;
using java.lang;
using global::valderen.resource;
using shared.valderen.io;
using shared.valderen.util;
using System;

    /// <summary>
    /// <p>These variables can be queried.</p>
    /// <ul>
    /// <li>img/&lt;filename&gt; generates a data:image/... url from an input file
    /// <li>img/&lt;filename&gt;.&lt;namedColor&gt; does the same for svg images acors pattern:
    /// (filename)svg.(named-color). For a list of possible named colors see {@link http://www.w3.org/TR/SVG/painting.html#ColorKeywords}.
    /// <li>img/&lt;filename&gt;.svg.black is more comfortable for black images since they are stored on device as white an svg files.
    /// <li>inc/&lt;filename&gt; loads the content of a file as string.
    /// <li>res/&lt;filename&gt the file as in the midlet jar [or absolute name will do for j2se projects].
    /// <li>pk/&lt;filename&gt relative from the pkFileUrl wherever possible.
    /// </ul>
    /// </summary>
    public class ResourceImageProvider : ObjectJava,ITourVariableResolver
    {
        public const String ImageStartPattern = "img/";
        public const String IncludeStartPattern = "inc/";
        public const String ResourceStartPattern = "res/";
        public const String PkFileStartPattern = "pk/";

        public String pkFileUrl;
        public bool pk;
        /// <summary>
        /// Order matters: findColor returns the first entry whose ".svg.&lt;name&gt;" suffix
        /// matches the variable. Both colours replace white (#ffffff) in the SVG text.
        /// </summary>
        public static NamedColor[] colors = new  NamedColor[] { new NamedColor("black", "#000000"), new NamedColor("dark", "#808080") };

        /**
		 * Create an instance for a pk file.
		 * @param pkFileUrl pkfile or tour folder where the tour.txt is located. Can e.g. also be the tour-Url.
		 */
        public ResourceImageProvider(String pkFileUrl)
        {
            this.pkFileUrl = pkFileUrl;
            // Only a lowercase-insensitive ".pk" suffix marks a packed file; this flag later
            // selects the magic byte passed to FileDB.getFile.
            this.pk = StringEx.endsWith(StringEx.toLowerCase(pkFileUrl), ".pk");
        }

        /*
        * (non-Javadoc)
        * @see shared.valderen.track.tour.variableresolver.ITourVariableResolver#getVariable(java.lang.String)
        */
        public virtual String getVariable(String variableName)
        {
            // Only "img/" and "inc/" variables are handled here; any other name returns null so
            // another resolver can answer it. Failures become an inline "Error '...'" string
            // instead of an exception.
            String result;
            if (StringEx.startsWith(variableName, ImageStartPattern))
            {
                try
                {
                    String rest = StringEx.substring(variableName, StringEx.Length(ImageStartPattern));
                    // The remainder still carries its source prefix, e.g. "img/pk/07/a.jpg" gives
                    // "pk/07/a.jpg", which getImageStreamInternal routes by "res/" or "pk/".
                    result = toBase64EmbeededStringAndClose(rest, getImageStream(rest));
                }
                catch (Exception e)
                {
                    result = "Error '" + ExceptionEx.getMessage(e) + "'";
                }
            }
            else if (StringEx.startsWith(variableName, IncludeStartPattern))
            {
                try
                {
                    String rest = StringEx.substring(variableName, StringEx.Length(IncludeStartPattern));
                    result = this.ToString(rest, getImageStream(rest));
                }
                catch (Exception e)
                {
                    result = "Error '" + ExceptionEx.getMessage(e) + "'";
                }
            }
            else
            {
                return null;
            }
            return result;
        }

        /**
		* Convert input stream to Base64 string and also closes the inputStream.
		* @param fileName Filename of the file as in the constructor.
		* @return data url of the image
		* @throw IOException
		*/
        public virtual String toBase64EmbeededStringAndClose(String fileName, InputStream inputStream)
        {
            try
            {
                if (inputStream == null)
                {
                    // A missing stream yields a message string in place of a data URL, so the
                    // template shows text rather than failing.
                    return "No strem found for " + fileName;
                }
                // The mime type is taken from the name including any colour suffix, so
                // "x.svg.black" still counts as svg because the check looks for ".svg" anywhere.
                String mimeType = getMimeType(fileName);
                if (mimeType == null)
                {
                    throw new RuntimeException("Unexpected input, not mime type " + fileName);
                }
                ByteArrayOutputStream bos = new ByteArrayOutputStream();
                FileIo.copyStreamContent(inputStream, bos);
                String result = new Base64Encoder().convertToBase64String(bos.toByteArray());
                return "data:image/" + mimeType + ";base64," + result;
            }
            finally
            {
                // The stream is closed on every path, including the mime type exception.
                if (inputStream != null)
                {
                    inputStream.close();
                }
            }
        }

        /**
		* Convert input stream to utf-8-encoded string and also close the inputStream.
		* @param fileName Filename of the file as in the constructor.
		* @return content of the file
		* @throw IOException
		*/
        public virtual String ToString(String fileName, InputStream inputStream)
        {
            try
            {
                if (inputStream == null)
                {
                    return "No stream found for " + fileName;
                }
                ByteArrayOutputStream bos = new ByteArrayOutputStream();
                FileIo.copyStreamContent(inputStream, bos);
                // Closing here and again in finally means close is called twice on success.
                inputStream.close();
                return StringJava.createString(bos.toByteArray(), "UTF-8");
            }
            finally
            {
                if (inputStream != null)
                {
                    inputStream.close();
                }
            }
        }

        /**
		 * Mime type of an input file. Must be jpg, png or svg.
		 * @param fileName
		 * @return mime subtype or null
		 */
        public static String getMimeType(String fileName)
        {
            // Matching is by suffix only and case-sensitive: "a.JPG" gives null and makes the
            // caller throw.
            if (StringEx.endsWith(fileName, "jpg"))
                return "jpeg";
            if (StringEx.endsWith(fileName, "png"))
                return "png";
            if (StringEx.contains(fileName, ".svg"))
                return "svg+xml";
            return null;
        }

        /**
		 * Note: when the input is a svg file a colored version will be returned
		 * whenever applicable.
		 * @param variableName
		 */
        public virtual InputStream getImageStream(String variableName)
        {
            NamedColor color = findColor(variableName);
            if (color != null)
            {
                // Strips ".<colorname>" from the end, e.g. "pk/a.svg.black" (14 chars) minus
                // "black" (5) minus the dot leaves "pk/a.svg".
                String normalName = StringEx.substring(variableName, 0, StringEx.Length(variableName) - StringEx.Length(color.name) - 1);
                return applyColor(getImageStreamInternal(normalName), color);
            }
            return getImageStreamInternal(variableName);
        }

        /**
		 * @return null if no color found.
		 */
        public static NamedColor findColor(String variableName)
        {
            foreach (NamedColor lNamedColor in colors)
            {
                if (StringEx.endsWith(variableName, lNamedColor.getSuffix()))
                {
                    return lNamedColor;
                }
            }
            return null;
        }

        public static InputStream applyColor(InputStream istr, NamedColor color)
        {
            ByteArrayOutputStream bos = new ByteArrayOutputStream();
            FileIo.copyStreamContent(istr, bos);
            // Both lowercase and uppercase white are swapped for the named colour; other spellings
            // such as "#fff" or "white" are left unchanged. The SVG is decoded as UTF-8, but the
            // bytes are re-encoded with StringEx.getBytes's default.
            return new ByteArrayInputStream(StringEx.getBytes(StringEx.replace(StringEx.replace(StringJava.createString(bos.toByteArray(), "UTF-8"), "#ffffff", color.color), "#FFFFFF", color.color)));
        }

        /**
		 * Note: Input can only be a file in a jar, a PK or generally a filesystem.
		 * No http-Urls supported. 
		 * @param variableName
		 * @return null if file not found or variable had an unexpected format.
		 */
        public virtual InputStream getImageStreamInternal(String variableName)
        {
            try
            {
                if (StringEx.startsWith(variableName, ResourceStartPattern))
                {
                    // The "res/" prefix is stripped before the resource lookup.
                    return ResourceHelper.getResourceAsStream(StringEx.substring(variableName, StringEx.Length(ResourceStartPattern)));
                }
                else if (StringEx.startsWith(variableName, PkFileStartPattern))
                {
                    /* <pk-relative-url>/imageName, e.g. 07/img1.jpg -> <pkfolder>/07/img1.jpg */
                    String rest = StringEx.substring(variableName, StringEx.Length(PkFileStartPattern));
                    String fileUrl = FileIo.combinePath(pkFileUrl, rest);
                    // Packed files are read with magic byte 10, folders with 0; the same rule is
                    // used when tour.txt is read.
                    int magicByte = pk ? 10 : 0;
                    return FileDB.getFile(fileUrl, null, magicByte);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                // Any lookup failure is reported as null, which callers turn into "No stream
                // found" text.
                return null;
            }
        }

        public class NamedColor : ObjectJava
        {
            public String name;
            public String color;

            public NamedColor(String name, String color)
            {
                this.name = name;
                this.color = color;
            }

            public virtual String getSuffix()
            {
                // A colour applies only after ".svg", so "a.png.black" is not recoloured.
                return ".svg." + name;
            }
        }
    }
}
