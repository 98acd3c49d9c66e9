/*
 * Outgoing dispatch interface with a single event, onEnter, which is raised by invoking DispId 1
 * with no arguments.
 */
namespace AxLoaderNet {
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  
  
  [TypeLibTypeAttribute(TypeLibTypeFlags.FDispatchable)]
  [GuidAttribute("4788DE0B-3552-49EA-AC8C-233DA52523B9")]
  [ComImportAttribute()]
  [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
  public interface _IAxLoaderPasswordEvents {
    
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispIdAttribute(1)]
    void onEnter();
  }
}
