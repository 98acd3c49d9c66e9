/*
 * Wraps a COM loader object so .NET code can call it and receive its events. Every method is an
 * extern with no managed body, so the runtime forwards each call to the COM object by its DispId.
 * Notifications arrive through the stateChanged and progressUpdate events, which follow the
 * _IAxLoaderEvents source interface.
 */
namespace AxLoaderNet {
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  
  
  /// <summary>
  /// Declares _IAxLoaderEvents as the outgoing interface, which is where the stateChanged and
  /// progressUpdate events come from.
  /// </summary>
  [ComSourceInterfacesAttribute("AxLoaderNet._IAxLoaderEvents\0\0")]
  [GuidAttribute("DAF7E6E6-D53A-439A-B28D-12271406B8A9")]
  [ComImportAttribute()]
  [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
  [ClassInterfaceAttribute(ClassInterfaceType.None)]
  public class AxLoaderClass : IAxLoader, AxLoader, _IAxLoaderEvents_Event {
    
    /// <summary>
    /// The argument is marshalled as an IDispatch pointer, so it must be a COM-visible object
    /// rather than a plain string.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispIdAttribute(6)]
    public virtual extern void submitPassword([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object newVal);

    /// <summary>
    /// The files string is passed as a BSTR; its format is decided by the COM object, not by this
    /// wrapper.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispIdAttribute(7)]
    public virtual extern void load([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string files);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispIdAttribute(11)]
    public virtual extern void reset();

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispIdAttribute(13)]
    public virtual extern void loadJad([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string relativePath);

    /// <summary>
    /// Takes the same BSTR argument as load but uses a separate DispId, 14 rather than 7.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispIdAttribute(14)]
    public virtual extern void safeLoad([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string files);

    /// <summary>
    /// The source interface's events; subscribing goes through _IAxLoaderEvents_EventProvider.
    /// </summary>
    public virtual extern event _IAxLoaderEvents_stateChangedEventHandler stateChanged;

    /// <summary>
    /// Like stateChanged, this carries no arguments, so a handler must ask the object for any
    /// details it needs.
    /// </summary>
    public virtual extern event _IAxLoaderEvents_progressUpdateEventHandler progressUpdate;
  }
}
