/*
 * Unpacks a zip file into the fixed subfolder "unziptemp" of tempFolder, hands that folder to the
 * subclass's processUnzippedFiles, and then deletes it. process drives the whole run.
 * setProgressListener, if used, must come before process, returns this for chaining, and its
 * listener is passed on to the zip service. The fileListProvider builds a FileList over the folder
 * only when it is called.
 */
using System;
using java.lang;
using shared.valderen.io;
using shared.valderen.services;
using FileIo = pelvabex.io.FileIo;
using FileList = pelvabex.io.FileList;
using ProgressListener = pelvabex.io.ProgressListener;

namespace shared.valderen.util
{

public abstract class UnzipTemporarilyUtil : ObjectJava
{
    public IZipService zipService;
    public string zipFile;
    public string tempFolder;
    public ProgressListener progressListener;

    public abstract void processUnzippedFiles(string url, IFunction0<FileList> fileListProvider);

    public UnzipTemporarilyUtil(IZipService zipService, string tempFolder, string zipFile)
    {
        this.zipService = zipService;
        this.tempFolder = tempFolder;
        this.zipFile = zipFile;
    }

    public virtual UnzipTemporarilyUtil setProgressListener(ProgressListener progressListener)
    {
        this.progressListener = progressListener;
        return this;
    }

    public virtual void process()
    {
        string tempSub = FileIo.combinePath(tempFolder, "unziptemp");
        try
        {
            // Deleting first clears leftovers of an earlier run, since the folder name never
            // changes.
            FileIo.deleteNoError(tempSub);
            FileIo.createDirectory(tempSub);
            zipService.unzipFile(zipFile, tempSub, progressListener);
            processUnzippedFiles(tempSub, new UnzippedFileList(tempSub));
        }
        finally
        {
            // Runs even when unzipping or processing throws, so the unpacked files exist only
            // while processUnzippedFiles runs.
            FileIo.deleteNoError(tempSub);
        }
    }

    public class UnzippedFileList : IFunction0<FileList>
    {
        private string tempSub;

        public UnzippedFileList(string tempSub)
        {
            this.tempSub = tempSub;
        }

        public virtual FileList getValue()
        {
            try
            {
                return new FileList(99, new string[]{ tempSub });
            }
            catch (System.Exception e)
            {
                throw new RuntimeException(e);
            }
        }
    }
}
}
