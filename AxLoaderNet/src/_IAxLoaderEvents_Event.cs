namespace AxLoaderNet {
  using System.Runtime.InteropServices;
  
  
  /// <summary>
  /// The state and progress callbacks of _IAxLoaderEvents as .NET events; the runtime routes
  /// subscriptions through _IAxLoaderEvents_EventProvider to the component's connection point.
  /// </summary>
  [ComEventInterfaceAttribute(typeof(_IAxLoaderEvents), typeof(_IAxLoaderEvents_EventProvider))]
  [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
  [ComVisibleAttribute(false)]
  public interface _IAxLoaderEvents_Event {
    
    event _IAxLoaderEvents_stateChangedEventHandler stateChanged;
    
    event _IAxLoaderEvents_progressUpdateEventHandler progressUpdate;
  }
}
