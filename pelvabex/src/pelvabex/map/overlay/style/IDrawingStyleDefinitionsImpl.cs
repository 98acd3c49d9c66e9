/*
 * Defines a single integer constant, AlphaNotSet, equal to -1, for style code to compare against.
 */
using System.Diagnostics.CodeAnalysis;
using java.io;
using java.lang;
using java.util;
using javax.microedition.lcdui;
using javax.microedition.util;
using pelvabex.util;


namespace pelvabex.map.overlay.style
{
    public class IDrawingStyleDefinitionsImpl
    {
        public const int AlphaNotSet = -1;
  }
}
