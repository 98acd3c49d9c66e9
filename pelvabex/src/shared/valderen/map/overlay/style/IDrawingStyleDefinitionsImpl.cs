/*
 * Holds -1 as the marker for an unset alpha override.
 */
using System;
using shared.valderen.util;
using shared.valderen.io;


namespace shared.valderen.map.overlay.style
{
   public class IDrawingStyleDefinitionsImpl
   {
       public const Int32 AlphaNotSet = -1;
   }
}
