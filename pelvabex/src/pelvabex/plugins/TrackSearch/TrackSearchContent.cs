/*
 * Loads the track behind a TrackItem into mTrack and downloads it first when no local copy exists.
 * loadTrack rejects paths with a ".." segment, maps mItem.mUrl onto the application's "touren"
 * directory and opens that file. If the file is missing, the body from mItem.mFromUrl is streamed
 * into it over HTTP, and the file is deleted again if the transfer fails. The local file is then
 * read through FileDB, directly for a name ending in "trk" or as tour.trk inside a "pk", and
 * parsed into a Track.
 */
using System;
using System.Windows.Forms;
using java.lang;
using shared.valderen.util;

namespace pelvabex.plugins.TrackSearch {
  using TrackItem = pelvabex.track.tour.TrackItem;
  using Track = shared.valderen.track.Track;
  using TrackParameterFactory = shared.valderen.track.TrackParameterFactory;
  using InputStream = java.io.InputStream;
  using OutputStream = java.io.OutputStream;
  using HttpConnection = javax.microedition.io.HttpConnection;
  using FileDB = shared.valderen.io.FileDB;
  using FileConnection = javax.microedition.io.@file.FileConnection;
  using Connector = javax.microedition.io.Connector;
  using IApplication = pelvabex.apps.common.IApplication;
  using Application = pelvabex.apps.common.Application;

  public class TrackSearchContent : java.lang.ObjectJava {

    /// <summary>
    /// The item whose mUrl gives the local path and whose mFromUrl gives the download source.
    /// </summary>
    public TrackItem mItem;
    /// <summary>
    /// Stays null until loadTrack succeeds.
    /// </summary>
    public Track mTrack = null;

    public TrackSearchContent(TrackItem item) {
      this.mItem = item;
    }

    /// <summary>
    /// Returns true once mTrack is built and false when the name ends in neither "trk" nor "pk".
    /// Every exception, including the missing application, leaves as a java.io.IOException.
    /// </summary>
    public virtual bool loadTrack() {
      InputStream input = null;
      OutputStream output = null;
      HttpConnection hc = null;
      FileConnection fc = null;

      try {
        IApplication app = Application.getInstance();
        if (app == null) {
          throw new System.Exception("Application not set, not download directory known!");
        }

        // Checked before the path is built, so "../x.trk" never reaches Connector.open.
        if (hasParentSegment(mItem.mUrl)) {
          throw new java.io.IOException("Illegal track path: " + mItem.mUrl);
        }

        string trackname;
        string downloadDir = app.getDirectory("touren");
        // A leading slash is dropped, so "/t/a.trk" and "t/a.trk" both resolve inside the "touren"
        // directory.
        if (mItem.mUrl.StartsWith("/")) {
          trackname = shared.valderen.util.StringHelper.ensureSlashAtTheEnd(downloadDir) +
                      mItem.mUrl.Substring(1);
        } else {
          trackname = shared.valderen.util.StringHelper.ensureSlashAtTheEnd(downloadDir) +
                      mItem.mUrl;
        }

        // Opened read-write so the same connection can create, fill and delete the file.
        fc = (FileConnection)Connector.open(trackname, Connector.READ_WRITE);

        // An existing file is used as it is, with no network access.
        if (!fc.exists()) {
          string url = mItem.mFromUrl;
          try {
            hc = (HttpConnection)Connector.open(url, 3, true);

            hc.setRequestMethod(HttpConnection.GET);

            // The response code is read before the length check, so a failing code and a body over
            // 2,000,000 bytes both throw before the file is created.
            int respCode = hc.getResponseCode();
            input = hc.openDataInputStream();
            int contentLength = (int)hc.getLength();
            if ((respCode != HttpConnection.HTTP_OK) || (contentLength > 2000000)) {
              throw new java.io.IOException("HTTP response code: " + respCode);
            }

            fc.create();
            output = fc.openOutputStream();

            // lets read...
            byte[] data = new byte[2048];
            int total = 0;

            while (true) {
              // Ends at EOF or once the declared length is reached; with a length of -1 only EOF
              // ends the loop.
              int rlen = input.read(data);
              if (rlen == -1) { // EOF
                break;
              }

              if (rlen > 0) {
                output.write(data, 0, rlen);
              }

              total += rlen;

              if (contentLength >= 0 && total >= contentLength) {
                break;
              }
            }
            output.flush();
          } catch (System.Exception e) {
            // remove, cannot use them
            try {
              if (output != null) {
                output.close();
                output = null;
              }
            } catch (System.Exception) {
              //ignore
            }
            fc.delete();
            throw e;
          } finally {
            // Each stream and connection is set to null after closing, so the outer finally skips
            // it.
            try {
              if (input != null) {
                input.close();
                input = null;
              }
            } catch (System.Exception) {
              //ignore
            }
            try {
              if (hc != null) {
                hc.close();
                hc = null;
              }
            } catch (System.Exception) {
              //ignore
            }
            try {
              if (output != null) {
                output.close();
                output = null;
              }
            } catch (System.Exception) {
              //ignore
            }
            try {
              if (fc != null) {
                fc.close();
                fc = null;
              }
            } catch (System.Exception) {
              //ignore
            }
          }
        }
        // we have now at least a legal trk or pk

        // check what to do: pk or trk?
        if (trackname.EndsWith("trk")) {
          input = FileDB.getFile(trackname, null, FileDB.MODE_NETWORK);
        } else if (trackname.EndsWith("pk")) {
          // For a "pk", the track is the tour.trk entry inside it, and that longer path also
          // becomes the track name.
          trackname += "/tour.trk";
          input = FileDB.getFile(trackname, null, 10);
        }
        if (input != null) {
          // The stream is closed as soon as the Track is parsed and set to null, so the outer
          // finally does not close it again.
          mTrack = new Track(TrackParameterFactory.getInstance().getParameters(false, true), input);
          input.close();
          input = null;
          mTrack.setName(trackname);
        } else {
          return false;
        }

      } catch (System.Exception e) {
        System.ExceptionEx.printStackTrace(e);
        // Wraps the error text only, so callers always get a java.io.IOException.
        throw new java.io.IOException(e.ToString());
      } finally {
        try {
          if (input != null) {
            input.close();
          }
        } catch (System.Exception) {
          //ignore
        }
        try {
          if (output != null) {
            output.close();
          }
        } catch (System.Exception) {
          //ignore
        }
        try {
          if (fc != null) {
            fc.close();
          }
        } catch (System.Exception) {
          //ignore
        }
        try {
          if (hc != null) {
            hc.close();
          }
        } catch (System.Exception) {
          //ignore
        }
      }
      return true;
    }


    /// <summary>
    /// Has nothing to load and reports success.
    /// </summary>
    public virtual bool loadMap() {
      return true;
    }

    private static bool hasParentSegment(string path) {
      // Same rule as in TrackSearch: a segment that reads ".." after %2e/%2E decoding makes the
      // path illegal.
      foreach (string part in path.Split('/', '\\')) {
        if (part.Replace("%2e", ".").Replace("%2E", ".") == "..") {
          return true;
        }
      }
      return false;
    }
  }
}
