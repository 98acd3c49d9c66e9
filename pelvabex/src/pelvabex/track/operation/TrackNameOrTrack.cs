using java.lang;

using shared.valderen.track;

namespace pelvabex.track.operation {
/// <summary>
/// Contains either a Track object or a track name to perform a track operation
/// </summary>
public class TrackNameOrTrack : ObjectJava {
  /// <summary>
  /// Exactly one of the two fields is set, depending on which constructor was used.
  /// </summary>
  public Track tack;
  public string trackFile;
    
  public TrackNameOrTrack(Track tack) {
    this.tack = tack;
  }
  
  public TrackNameOrTrack (string trackFile) {
    this.trackFile = trackFile;
  }
  
  // this for still working track
  public virtual Track getTack() {
    return this.tack;
  }
  
  // this for closed track
  public virtual string getTrackFile() {
    return this.trackFile;
  }
  
  /// <summary>
  /// For an in-memory track this returns its name, which the operations then treat as a file path.
  /// </summary>
  public virtual string getTrackPath() {
    if (this.tack != null) {
      return this.tack.getName();
    }
    return this.trackFile;
  }
  
  public virtual string getTrackName() {
    if (this.tack != null) {
      return this.tack.getPrintName();
    }
    // For a file, the display name is the file name without its folder or extension.
    return pelvabex.io.FileIo.getFileFromPathNoExt(this.trackFile);
  }
}
}
