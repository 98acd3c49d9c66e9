/*
 * Receives the loader's events and passes each one on to a managed delegate. One field holds the
 * delegate for each event, and each callback does nothing while its field is null.
 */
namespace AxLoaderNet {
  using System.Runtime.InteropServices;
  
  
  [ClassInterfaceAttribute(ClassInterfaceType.None)]
  [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
  public sealed class _IAxLoaderEvents_SinkHelper : _IAxLoaderEvents {
    
    public _IAxLoaderEvents_stateChangedEventHandler m_stateChangedDelegate;
    
    public _IAxLoaderEvents_progressUpdateEventHandler m_progressUpdateDelegate;
    
    /// <summary>
    /// Starts at 0 in the constructor; nothing in this class reads it or changes it afterwards.
    /// </summary>
    public int m_dwCookie;
    
    /// <summary>
    /// When no handler is set, the event is dropped without any error.
    /// </summary>
    public void stateChanged() {
      if ((this.m_stateChangedDelegate != null)) {
        this.m_stateChangedDelegate();
        return;
      }
    }
    
    public void progressUpdate() {
      if ((this.m_progressUpdateDelegate != null)) {
        this.m_progressUpdateDelegate();
        return;
      }
    }
    
    internal _IAxLoaderEvents_SinkHelper() {
      this.m_dwCookie = 0;
      this.m_stateChangedDelegate = null;
      this.m_progressUpdateDelegate = null;
    }
  }
}
