/*
 * Passes onEnter calls from the password event interface on to a managed delegate. It works like
 * the main event sink, but with one delegate field and a cookie that starts at 0.
 */
namespace AxLoaderNet {
  using System.Runtime.InteropServices;
  
  
  [ClassInterfaceAttribute(ClassInterfaceType.None)]
  [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
  public sealed class _IAxLoaderPasswordEvents_SinkHelper : _IAxLoaderPasswordEvents {
    
    public _IAxLoaderPasswordEvents_onEnterEventHandler m_onEnterDelegate;
    
    public int m_dwCookie;
    
    /// <summary>
    /// Does nothing when m_onEnterDelegate is null.
    /// </summary>
    public void onEnter() {
      if ((this.m_onEnterDelegate != null)) {
        this.m_onEnterDelegate();
        return;
      }
    }
    
    internal _IAxLoaderPasswordEvents_SinkHelper() {
      this.m_dwCookie = 0;
      this.m_onEnterDelegate = null;
    }
  }
}
