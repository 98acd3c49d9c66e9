/*
 * Handler type for onEnter; it takes no arguments.
 */
namespace AxLoaderNet {
  using System.Runtime.InteropServices;
  
  
  [ComVisibleAttribute(false)]
  public delegate void _IAxLoaderPasswordEvents_onEnterEventHandler();
}
