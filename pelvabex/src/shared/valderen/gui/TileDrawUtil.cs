/*
 * Draws a label over one tile starting at vertical offset dy: a half-transparent dark band, a
 * white border, and the text zoom/column/row.
 */
using java.lang;
using javax.microedition.lcdui;
using shared.valderen.gui;
using shared.valderen.mainmenu;
using shared.valderen.util;

namespace shared.valderen.gui
{
    public class TileDrawUtil : ObjectJava
    {
        internal TileDrawUtil()
        {
        }

        public static void drawTileInfo(Graphics gr, int dy, int col, int row, int osmZoomZ)
        {
            gr.setColor(0,0,0, 128);
            gr.fillRect(0, dy, 256*2,  55);
            gr.setColor(255,255,255);
            gr.setPenSize(3);
            // The border is 512 by 512 from dy, while the band covers only its top 55 pixels.
            gr.drawRect( 0, dy, 256*2, 256*2);
            // For zoom 12, column 2100 and row 1360 this prints "12/2100/1360".
            gr.drawString(osmZoomZ + "/" + col + "/" + row, 5, dy+5, 5);
        }
    }
}
