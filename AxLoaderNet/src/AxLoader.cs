namespace AxLoaderNet {
  using System.Runtime.InteropServices;
  
  
  /// <summary>
  /// The coclass interface of the loader, as the type library import names it: the loader's
  /// methods and its state and progress events; new AxLoader() creates an AxLoaderClass.
  /// </summary>
  [CoClassAttribute(typeof(AxLoaderClass))]
  [GuidAttribute("4788DE07-3552-49EA-AC8C-233DA52523B9")]
  [ComImportAttribute()]
  public interface AxLoader : IAxLoader, _IAxLoaderEvents_Event {
  }
}
