/*
 * Exception type whose only own member is a static helper that shows a fixed German notice in a
 * message box.
 */
using System;
using dradevex.gui;

namespace TileViewTest
{
    public class SwissMapNotAllowedException : Exception
    {
        /// <summary>
        /// Static, so callers can show the notice without creating or throwing the exception.
        /// </summary>
        public static void ShowInfoMessage()
        {
            // The text is HTML markup with a mailto link, and AmMessageBox shows it as written.
            AmMessageBox.Show("<html>Leider können die Swiss Map CD/DVD Produkte aus linzenztechnischen Gründen nicht mehr mit ralrivel verwendet werden, da die entsprechende Vereinbarung aufgekündigt wurde.<br/>In den nächsten Wochen wird es eigene ralrivel Produkte, die auf dem amtlichen Kartenmaterial der Schweiz (1:25.000, 1:200.000) basieren, geben.<br><p/>Die letze Version des ralrivel Desktop mit Swiss Map CD/DVD Unterstützung ist die Version 1.565.<br>Bei Fragen, wende dich bitte an <a href=\"mailto:support@mapsupport.example\">support@mapsupport.example</html>");
        }
    }
}
