/*
 * Wraps a TrackGraph as a list row: the graph is drawn 3 pixels inside a filled background, and
 * setValue passes a distance along the track to the graph's setPos.
 */
using pelvabex.gui;
using pelvabex.lang;
using pelvabex.track;
using javax.microedition.lcdui;
using pelvabex.mainmenu;
using shared.valderen.lang;
using shared.valderen.track;

namespace pelvabex.plugins.TrackStatistic
{
    
    public class TrackGraphItem : WmRenderObject
    {

        public TrackGraph mGraph;

        public TrackGraphItem(int width, int height, Track track)
        {
            // The graph is 12 pixels narrower than the row (width 200 gives 188), and the row is 6
            // pixels taller than the graph, leaving room for the 3-pixel inset used in draw.
            mGraph = new TrackGraph(track, 0, 0, width - 12, height, 0, StringTable.mTrackStatistic_AltModel);

            mWidth = width;
            mHeight = mGraph.getHeight() + 6;
        }

        public virtual void setValue(float dis)
        {
            mGraph.setPos(dis);
        }

        public override void draw(int x, int y, Graphics g)
        {
            x = mX + x; y = mY + y;
            g.setColor(unchecked((int)0xE0FFFFFF));
            g.fillRect(x, y, mWidth, mHeight);
            mGraph.draw(x + 3, y + 3, g);
        }

        public override int keyAction(int key)
        {
            return -1;
        }
    }
}
