/*
 * Describes how one named folder is synchronized: whether files go to the client, whether they go
 * to the server, and whether client-only syncing may delete local files. A mode round-trips
 * through an '@'-separated string. It can turn an absolute file URL into a folder-relative path,
 * and it combines with a mode for the same folder by OR-ing their flags. Equality covers all four
 * fields while the hash covers only the folder, so equal modes hash alike.
 */
using System;

using java.lang;

using shared.valderen.io;
using shared.valderen.util;
using pelvabex.io;

namespace pelvabex.plugins.FileSync {
public class FileSyncMode : ObjectJava {
  public String folder;
  public bool toServer;
  public bool toClient;
  public bool _deleteLocalOnly;
  public const char SEP = '@';
  internal FileSyncMode(String folder, bool toClient, bool toServer) {
    this.folder = folder;
    this.toClient = toClient;
    this.toServer = toServer;
  }
  /// <summary>
  /// OVERLAYS only comes down to the client and may delete local files; TRACKS and MEDIA sync both
  /// ways with the delete flag off.
  /// </summary>
  public static FileSyncMode OVERLAYS = new FileSyncMode("overlays", true, false).deleteLocalOnly(true) ;
  public static FileSyncMode TRACKS = new FileSyncMode("tracks", true, true);
  public static FileSyncMode MEDIA = new FileSyncMode("media", true, true);
  /// <summary>
  /// Returns this so the flag can be chained onto a constructor call, as the static modes and
  /// fromString do.
  /// </summary>
  public virtual FileSyncMode deleteLocalOnly(bool f) {
    this._deleteLocalOnly = f;
    return this;
  }
  /// <summary>
  /// Field order is folder, toClient, toServer, delete flag; OVERLAYS serializes as
  /// overlays@true@false@true.
  /// </summary>
  public virtual String serializeToString() {
    return folder + SEP + ToString(toClient) + SEP + ToString(toServer) + SEP + ToString(_deleteLocalOnly);
  }
  /// <summary>
  /// Reverses serializeToString. A value with fewer than four tokens yields null, which
  /// FileSyncModeCollection.add then skips, and each flag is true only for the exact text true.
  /// </summary>
  public static FileSyncMode fromString(String value) {
    String[] tokens = StringHelper.split(value, '@','c');
    if (tokens.Length < 4) {
      return null;
    }
    return new FileSyncMode(tokens[0], toBoolean(tokens, 1), toBoolean(tokens, 2)).deleteLocalOnly(toBoolean(tokens, 3));
  }
  /// <summary>
  /// Strips URL prefixes and a leading slash from both this folder's configured directory and
  /// fileUrl, turns backslashes into slashes, and checks that the file lies under the directory.
  /// For a directory that normalizes to data/tracks/ and a file data/tracks/a/b.gpx, the remainder
  /// a/b.gpx is joined onto the folder name; a file outside the directory gives null.
  /// </summary>
  public virtual String getRemoteFile(IAbsoluteDirectoryPathProvider directoryPathProvider, String fileUrl) {
    String localPath = StringHelper.ensureSlashAtTheEnd(removeLeadingSlashAndNormalize(StringHelper.removeFileUrlPrefix(directoryPathProvider.getDirectory(getFolder()))));
    String remotePath = removeLeadingSlashAndNormalize(StringHelper.removeFileUrlPrefix(fileUrl));
    if (!remotePath.startsWith(localPath)) {
      return null;
    }
    return FileIo.combinePath(getFolder(), remotePath.substring(localPath.Length));
  }
  /// <summary>
  /// Only one leading slash is removed, and every backslash becomes a forward slash.
  /// </summary>
  public static String removeLeadingSlashAndNormalize(String str) {
    if (str.startsWith("/")) {
      str = str.substring(1);
    }
    return str.replace('\\', '/');
  }
  public static String ToString(bool value) {
    if (value == false) {
      return "false";
    }
    return "true";
  }
  /// <summary>
  /// An index past the end counts as false, so absent trailing flags read as false.
  /// </summary>
  public static bool toBoolean(String[] value, int index) {
    if (value.Length <= index) {
      return false;
    }
    return "true".Equals(value[index]);
  }
  /// <summary>
  /// The delete flag counts only for a client-only mode; a mode that also sends to the server never
  /// reports local-only deletion.
  /// </summary>
  public virtual bool shouldDeleteLocalOnly() {
    return _deleteLocalOnly && toClient && !toServer;
  }
  public virtual String getFolder() {
    return folder;
  }
  public virtual bool isToServer() {
    return toServer;
  }
  public virtual bool isToClient() {
    return toClient;
  }
  /// <summary>
  /// Both copies keep the folder and the delete flag but force a single direction.
  /// </summary>
  public virtual FileSyncMode syncServerToLocal() {
    return new FileSyncMode(folder, true, false).deleteLocalOnly(_deleteLocalOnly);
  }
  public virtual FileSyncMode syncLocalToServer() {
    return new FileSyncMode(folder, false, true).deleteLocalOnly(_deleteLocalOnly);
  }
  public override bool Equals(object o) {
    if ((o is FileSyncMode) == false) {
      return false;
    }
    FileSyncMode otherMode = (FileSyncMode)o;
    if (!folder.Equals(otherMode.folder)) {
      return false;
    }
    if (toClient != otherMode.toClient) {
      return false;
    }
    if (toServer != otherMode.toServer) {
      return false;
    }
    if (_deleteLocalOnly != otherMode._deleteLocalOnly) {
      return false;
    }
    return true;
  }
  /// <summary>
  /// Hashes only the folder, which equal modes always share, so it stays consistent with Equals.
  /// </summary>
  public override int hashCode() {
    return ObjectEx.hashCode(this.folder);
  }
  public override int GetHashCode() {
    return hashCode();
  }
  public override String ToString() {
    return serializeToString();
  }
  /// <summary>
  /// Directions are OR-ed, and the delete flag comes from shouldDeleteLocalOnly of each side. For
  /// example, overlays@true@false@true merged with overlays@false@true@false gives both directions
  /// with the flag true, yet the result's shouldDeleteLocalOnly is false because it now sends to
  /// the server. A null other returns this, and a different folder throws.
  /// </summary>
  public virtual FileSyncMode merge(FileSyncMode other) {
    if (other == null) {
      return this;
    }
    if (!other.folder.Equals(folder)) {
   throw new RuntimeException("Merge not possible different folder!" + folder + " / " + other.folder);
  }
    return new FileSyncMode(folder, toClient || other.toClient, toServer || other.toServer).deleteLocalOnly(shouldDeleteLocalOnly() || other.shouldDeleteLocalOnly());
  }
}
}
