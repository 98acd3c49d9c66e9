/*
 * Holds an ordered list of folder sync modes and converts it to and from a comma-separated string
 * of serialized modes. It derives direction-restricted copies of every mode, merges with another
 * collection folder by folder, and reports whether no mode sends to the server.
 */
using System;

using java.lang;
using java.util;

using shared.valderen.util;

namespace pelvabex.plugins.FileSync {
public class FileSyncModeCollection : ObjectJava {
  public static FileSyncModeCollection EMPTY = new FileSyncModeCollection() ;
  public VectorNS<FileSyncMode> modes;
  public const char SEP = ',';
  private void initMembers() {
    modes = new VectorNS<FileSyncMode>();
  }
  /// <summary>
  /// Null modes are dropped silently, so tokens that fail to parse in fromString leave no entry.
  /// </summary>
  public virtual FileSyncModeCollection add(FileSyncMode mode) {
    if (mode != null) {
      modes.add(mode);
    }
    return this; 
  }
  /// <summary>
  /// Returns a fresh array, so callers loop over a snapshot rather than the live list.
  /// </summary>
  public virtual FileSyncMode[] getModes() {
    return modes.toArray(new FileSyncMode[modes.size()]);
  }
  public virtual bool isEmpty() {
    return modes.isEmpty();
  }
  public virtual FileSyncModeCollection syncLocalToServer() {
    FileSyncModeCollection col = new FileSyncModeCollection();
    foreach (FileSyncMode mode  in getModes()) {
      col.add(mode.syncLocalToServer());
    }
    return col;
  }
  public virtual FileSyncModeCollection syncServerToLocal() {
    FileSyncModeCollection col = new FileSyncModeCollection();
    foreach (FileSyncMode mode in getModes()) {
      col.add(mode.syncServerToLocal());
    }
    return col;
  }
  /// <summary>
  /// Puts ',' only between entries, giving for example
  /// overlays@true@false@true,tracks@true@true@false.
  /// </summary>
  public virtual String serializeToString() {
    StringBuilder sb = new StringBuilder();
    foreach (FileSyncMode mode in modes) {
      if (sb.Length() > 0) {
        sb.append(SEP);
      }
      sb.append(mode.serializeToString());
    }
    return sb.ToString();
  }
  /// <summary>
  /// True for an empty collection; false as soon as any mode sends to the server.
  /// </summary>
  public virtual bool isToClientOnly() {
      if (this.modes == null) {
        return true;
      }
      foreach (FileSyncMode mode in modes) {
        if (mode.isToServer()) {
          return false;
        }
      }
    return true;
  }
  /// <summary>
  /// Each own mode merges with the other collection's mode for the same folder, or stays as it is
  /// when there is none. Folders of the other collection that are absent here are appended
  /// afterwards, in the map's iteration order. Removing each folder from the map after use keeps it
  /// from being added twice.
  /// </summary>
  public virtual FileSyncModeCollection merge(FileSyncModeCollection other) {
    if (other == null) {
      return this;
    }
    Map<String, FileSyncMode> map = other.toMap();
    FileSyncModeCollection result = new FileSyncModeCollection();
    foreach (FileSyncMode mode in modes) {
      result.add(mode.merge(map.get(mode.getFolder())));
      map.remove(mode.getFolder());
    }
    result.modes.addAll(map.values());
    return result; 
  }
  /// <summary>
  /// A later mode with the same folder replaces an earlier one.
  /// </summary>
  public virtual Map<String, FileSyncMode> toMap() {
    HashMap<String, FileSyncMode> map = new HashMap<String, FileSyncMode>();
    foreach (FileSyncMode mode in modes) {
      map.put(mode.getFolder(), mode);
    }
    return map;
  }
  /// <summary>
  /// Null or empty input gives null rather than EMPTY.
  /// </summary>
  public static FileSyncModeCollection fromString(String str) {
    if (str == null || str.Length == 0) {
      return null;
    }
    FileSyncModeCollection result = new FileSyncModeCollection();
    String[] tokens = StringHelper.split(str, SEP, 'c');
    foreach (String token in tokens) {
      result.add(FileSyncMode.fromString(token));
    }
    return result;
  }
  public override String ToString() {
    return serializeToString();
  }
  public FileSyncModeCollection() {
    initMembers();
  }
}
}
