/*
 * Declares the loader's callable interface, listing the five methods that AxLoaderClass also
 * exposes. The DispIds match the class's own: 6, 7, 11, 13 and 14. Because the interface is dual,
 * callers can reach it either through the vtable or through IDispatch.Invoke.
 */
namespace AxLoaderNet {
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  
  
  /// <summary>
  /// FDual allows both early-bound calls and late-bound dispatch by DispId against the same GUID.
  /// </summary>
  [TypeLibTypeAttribute(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
  [GuidAttribute("4788DE07-3552-49EA-AC8C-233DA52523B9")]
  [ComImportAttribute()]
  public interface IAxLoader {
    
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispIdAttribute(6)]
    void submitPassword([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object newVal);
    
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispIdAttribute(7)]
    void load([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string files);
    
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispIdAttribute(11)]
    void reset();
    
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispIdAttribute(13)]
    void loadJad([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string relativePath);
    
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispIdAttribute(14)]
    void safeLoad([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string files);
  }
}
