using java.util;
using javax.microedition.location;
using pelvabex.util;
using pelvabex.apps.common;
using valderen.services;



namespace pelvabex.location
{
    public class ILocationListenerImpl 
    {
    /// <summary>
    /// The default implementation uses 1000 until the qualiity can be determined by analyzing the satelite infos from the gps. 
    /// </summary>
    public const float QUALITY_UNDEF = 1000.0F;
  }
}
