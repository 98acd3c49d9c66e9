using System;
using System.IO;

#pragma warning disable 626

// The native functions of the mixed-mode image that the built wrappers name. Their code was
// native and is not in the tree, so they are declared extern as the image declared them (Module.cs
// keeps "#pragma warning disable 626" for such declarations); calling one fails. No managed member
// of these wrappers creates a native object, so their mNative stays null and none of these is
// reached - except the log close, which the managed members need and which is written here.
internal unsafe partial class Module {
    public static extern void delete(void* pointer);

    public static extern void adc(dradevex.MapInfoEx_t* self);
    public static extern void adh(dradevex.CMapImageSplitter* self);
    public static extern void adt(dradevex.GeogridInstallation_t* self);
    public static extern void adx(dradevex.HandyDrive_t* self);
    public static extern void afv(dradevex.CTileViewNative* self);
    public static extern void agc(dradevex.CProperties* self);
    public static extern void bfg(dradevex.CTempFolder* self);
    public static extern void bfm(dradevex.CUnzipArchiveTemp* self);
    public static extern void bfn(dradevex.CXZipCreator* self);

    public static extern double bez(dradevex.CCoordinate* self);
    public static extern double bfa(dradevex.CCoordinate* self);
    public static extern double bfb(dradevex.MapInfoEx_t* self);
    public static extern double bfc(dradevex.MapInfoEx_t* self);
    public static extern int bfd(dradevex.MapInfoEx_t* self);
    public static extern double bfe(dradevex.MapInfoEx_t* self);

    public static extern void* bfi();
    public static extern void bfj(void* manager);
    public static extern void* bfo();
    public static extern void bfp(void* library);
    public static extern void bfq(int errNr);

    private static readonly object mLogLock = new object();
    private static StreamWriter mLog;

    /// <summary>
    /// Appends a line to the library's log, mdev.log in the app directory, opening it on first use.
    /// </summary>
    public static void log(string text) {
        lock (mLogLock) {
            if (mLog == null)
                mLog = new StreamWriter(Path.Combine(dradevex.Properties.inst().getAppDirectory(), "mdev.log"), true);
            mLog.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + text);
            mLog.Flush();
        }
    }

    /// <summary>
    /// Closes the log files, so that they can be copied; the next line opens mdev.log again.
    /// </summary>
    public static void bfr() {
        lock (mLogLock) {
            if (mLog != null)
                mLog.Dispose();
            mLog = null;
        }
    }
}
