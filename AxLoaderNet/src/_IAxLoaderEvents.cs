/*
 * Defines the outgoing event interface of the loader. It is dispatch-only, so the COM object
 * raises each event by invoking DispId 1 or 2 with no arguments.
 */
namespace AxLoaderNet {
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  
  
  [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
  [TypeLibTypeAttribute(TypeLibTypeFlags.FDispatchable)]
  [GuidAttribute("4788DE06-3552-49EA-AC8C-233DA52523B9")]
  [ComImportAttribute()]
  public interface _IAxLoaderEvents {
    
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispIdAttribute(1)]
    void stateChanged();
    
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispIdAttribute(2)]
    void progressUpdate();
  }
}
