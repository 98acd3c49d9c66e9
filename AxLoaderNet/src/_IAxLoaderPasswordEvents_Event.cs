namespace AxLoaderNet {
  using System.Runtime.InteropServices;
  
  
  /// <summary>
  /// The password request of _IAxLoaderPasswordEvents as a .NET event, routed through
  /// _IAxLoaderPasswordEvents_EventProvider.
  /// </summary>
  [ComEventInterfaceAttribute(typeof(_IAxLoaderPasswordEvents), typeof(_IAxLoaderPasswordEvents_EventProvider))]
  [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
  [ComVisibleAttribute(false)]
  public interface _IAxLoaderPasswordEvents_Event {
    
    event _IAxLoaderPasswordEvents_onEnterEventHandler onEnter;
  }
}
