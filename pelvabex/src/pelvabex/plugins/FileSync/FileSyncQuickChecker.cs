/*
 * Decides whether a folder sync can be skipped: only when no mode sends to the server and the
 * stored and new change tokens are both present and equal.
 */
using System;

using java.lang;

namespace pelvabex.plugins.FileSync {
public class FileSyncQuickChecker : ObjectJava {
  public String modifiedToken;
  public virtual void updateToken(String newToken) {
    this.modifiedToken = newToken;
  }
  public virtual bool isSyncNeeded(FileSyncModeCollection mode, String newToken) {
    if (!mode.isToClientOnly() || modifiedToken == null || newToken == null) { 
      return true;
    }
    return !modifiedToken.Equals(newToken);
  }
}
}
