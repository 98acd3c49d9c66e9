/*
 * Handler type for the progressUpdate event; it takes no arguments and returns nothing.
 */
namespace AxLoaderNet {
  using System.Runtime.InteropServices;
  
  
  [ComVisibleAttribute(false)]
  public delegate void _IAxLoaderEvents_progressUpdateEventHandler();
}
