/*
 * Accepts local files whose name ends in .apemap and copies each into its own folder under either
 * the maps directory or the net maps directory. It then opens the copy as a map unless the
 * ReceivedUrl forbids it. The target directory comes from reading the source file into an
 * OpenTiledLayerDefinition through FillLayerDefinitionIo and asking it isNetFolder. The source is
 * therefore read once for inspection and again for the copy.
 */
using System;

using java.io;
using java.lang;

using shared.valderen.io;
using shared.valderen.lang;
using shared.valderen.util;
using shared.valderen.web;

using pelvabex.apps.common;
using pelvabex.map;
using pelvabex.io;

namespace pelvabex.apps.navBrowser
{
    public class OmapFileReceivedHandler : ObjectJava, IReceivedUrlHandler
    {
        public virtual bool canHandle(ReceivedUrl receivedUrl)
        {
            // Both checks are exact and case-sensitive, so a file URL ending in ".APEMAP" is not
            // accepted.
            return receivedUrl.getProtocol().Equals("file") && receivedUrl.getFileName().EndsWith(".apemap");
        }

        public virtual void handleUrl(IReceivedUrlHandlerContext context, ReceivedUrl receivedUrl, IAction1<string> errorHandler)
        {
            string url = receivedUrl.getUrl();
            // Without a URL there is nothing to copy, and the call returns without logging or
            // calling errorHandler.
            if (url == null)
            {
                return;
            }
            try
            {
                // The file gets its own folder named after itself: a source ending in alps.apemap
                // is copied to <maps dir>/alps/alps.apemap. The folder, with any missing parents,
                // is created before the copy.
                string destFolder = FileIo.combinePath(getDestinationDir(receivedUrl), FileIo.getFileFromPathNoExt(url));
                FileIo.createDirectoryRecursive(destFolder);

                string destFile = StringHelper.combinePath(destFolder, FileIo.getFileFromPath(url));
                FileIo.copyFile(url, destFile);

                if (!receivedUrl.isPreventOpenMap())
                {
                    openMapByFileName(destFile);
                }
            }
            catch (Exception e)
            {
                // Failures are logged without UI and are not passed to errorHandler, so the user
                // sees no message.
                Log.logErrorNoUi("#omapFile received '" + receivedUrl + "'!", e);
            }
        }

        public virtual void openMapByFileName(string fileName)
        {
            UrlHandlerUtil.openMapByFileName(null, fileName);
        }
        public virtual string getDestinationDir(ReceivedUrl receivedUrl)
        {
            // Files whose definition reports a net folder go to DIR_NET_MAPS ("net/512x512/maps").
            // Everything else, including files that fail to parse, goes to DIR_MAPS.
            if (isNetFolder(receivedUrl))
            {
                return Application.getInstance().getDirectory(NavBrowserDirectoryManager.DIR_NET_MAPS);
            }
            else
            {
                return Application.getInstance().getDirectory(NavBrowserDirectoryManager.DIR_MAPS);
            }
        }

        public virtual bool isNetFolder(ReceivedUrl receivedUrl)
        {
            try
            {
                string url = receivedUrl.getUrl();
                // The definition is filled from the stream that FileIo opens for the URL. The same
                // URL is also handed to fill as srcFile, alongside the stream.
                var definition = new OpenTiledLayerDefinition();

                string srcFile = url;

                new OmapFileReceivedHandler.FillLayerDefinitionIo(url, definition, srcFile).process();
                return definition.isNetFolder();
            }
            catch (Exception e)
            {
                Log.logErrorNoUi("isNetFolder " + receivedUrl, e);
                // A read or parse error counts as not a net folder, so the file is still copied,
                // into the maps directory.
                return false;
            }
        }

        public class FillLayerDefinitionIo : FileIo
        {
            private OpenTiledLayerDefinition definition;
            private string srcFile;
            public FillLayerDefinitionIo(string p0, OpenTiledLayerDefinition definition, string srcFile) : base(p0)
            {
                this.definition = definition;
                this.srcFile = srcFile;
            }

            public FillLayerDefinitionIo(string p0, int p1, OpenTiledLayerDefinition definition, string srcFile) : base(p0, p1)
            {
                this.definition = definition;
                this.srcFile = srcFile;
            }

            public FillLayerDefinitionIo(string p0, int p1, int p2, OpenTiledLayerDefinition definition, string srcFile) : base(p0, p1, p2)
            {
                this.definition = definition;
                this.srcFile = srcFile;
            }

            public FillLayerDefinitionIo(string p0, int p1, object p2, OpenTiledLayerDefinition definition, string srcFile) : base(p0, p1, p2)
            {
                this.definition = definition;
                this.srcFile = srcFile;
            }

            public override void process(InputStream istream, OutputStream ostream, object context)
            {
                definition.fill(istream, srcFile);
            }
        }

        /// <summary>
        /// Same fields and process behaviour as FillLayerDefinitionIo.
        /// </summary>
        public class FileIo__2 : FileIo
        {
            private OpenTiledLayerDefinition definition;
            private string srcFile;
            public FileIo__2(string p0, OpenTiledLayerDefinition definition, string srcFile) : base(p0)
            {
                this.definition = definition;
                this.srcFile = srcFile;
            }

            public FileIo__2(string p0, int p1, OpenTiledLayerDefinition definition, string srcFile) : base(p0, p1)
            {
                this.definition = definition;
                this.srcFile = srcFile;
            }

            public FileIo__2(string p0, int p1, int p2, OpenTiledLayerDefinition definition, string srcFile) : base(p0, p1, p2)
            {
                this.definition = definition;
                this.srcFile = srcFile;
            }

            public FileIo__2(string p0, int p1, object p2, OpenTiledLayerDefinition definition, string srcFile) : base(p0, p1, p2)
            {
                this.definition = definition;
                this.srcFile = srcFile;
            }

            public override void process(InputStream istream, OutputStream ostream, object context)
            {
                definition.fill(istream, srcFile);
            }
        }
    }
}
