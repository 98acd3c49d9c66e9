/*
 * Shows a track graph as a panel over the upper half of the canvas and scrolls it horizontally in
 * half-screen steps. Taps, drags over 32 pixels and key game actions all go through
 * evalKeyPressed. That method changes the graph offset, clamps it between zero and the graph's
 * overflow width, and repaints. Other actions, and taps below the panel, close the layer. Only one
 * instance is kept, in the static mThis.
 */
using pelvabex.gui;
using pelvabex.lang;
using pelvabex.location;
using pelvabex.util;
using javax.microedition.lcdui;
using shared.valderen.location;
using shared.valderen.track;
using shared.valderen.util;
using shared.valderen.lang;

namespace pelvabex.track
{
    public class GraphLayer : CanvasLayer, TrackInfo
    {
        /// <summary>
        /// Holds the layer currently shown. A new layer removes the previous one, and close clears
        /// this field.
        /// </summary>
        public static CanvasLayer mThis = null;

        public TrackGraph mGraph;
        /// <summary>
        /// Start of the current gesture; an mPointerX of -1 marks a drag that has already scrolled
        /// once.
        /// </summary>
        public int mPointerX;
        public int mPointerY;
        /// <summary>
        /// Header icon height, set on each paint and used by pointerReleased to find the header
        /// band; it is zero before the first paint.
        /// </summary>
        public int mIH;

        private void initMembers()
        {
            this.mGraph = null;
        }

        public GraphLayer(Track track)
        {
            initMembers();
            if (GraphLayer.mThis != null)
            {
                GraphLayer.mThis.remove();
            }
            GraphLayer.mThis = this;
            // The graph fits inside the panel. Its height is half the canvas less two small-font
            // lines and 3 pixels. Its width is the canvas width less the 4-pixel margin on each
            // side that paint uses.
            this.mGraph = new TrackGraph(track, 0, 0, -1, getHeight() / 2
                    - GuiMaster.FONT_SMALL.getHeight() * 2 - 3,
                    getWidth() - 8, null);
        }

        public static void initStatic()
        {
            GraphLayer.mThis = null;
        }

        public virtual void setPos(Coordinate location)
        {
            // not applicable
        }

        /// <summary>
        /// Bottom edge of the panel: half the canvas plus the header icon height. pointerPressed
        /// closes the layer on taps below it.
        /// </summary>
        public virtual int getDrawHeight()
        {
            Image icon = Icons.getIcon(Icons.mIconStyleSet.ListsStyle, IconState.Default, "move.svg");
            return getHeight() / 2 + icon.getHeight();
        }

        public override void paint(Graphics g)
        {
            Image icon = Icons.getIcon(Icons.mIconStyleSet.ListsStyle, IconState.Default, "move.svg");
            this.mIH = icon.getHeight();

            int w = getWidth();
            // The largest scroll offset, which is how much wider the graph is than the canvas; it
            // decides which arrows the header shows.
            int mOffsetMax = this.mGraph.mW - w;

            int h = getHeight() / 2 + this.mIH;
            int x = 4;
            int y = 4;

            w = w - 8;
            g.setColor(0xFFFFFF);
            g.fillRect(x, y, w, h);
            g.setColor(0xD0D0D0);
            g.drawRect(x, y, w, h);

            g.fillRect(x, y, w, this.mIH);
            g.setColor(0x0090FF);
            g.setFont(GuiMaster.FONT_LARGE);
            g.drawString(StringTable.mTrackStatistic_AltModel, x + 4, y + (this.mIH - GuiMaster.FONT_LARGE.getHeight()) / 2, 5);

            if (this.mGraph.mOffset == 0)
            {
                // only right arrow
                g.drawRegion(icon, 0, 0, this.mIH, this.mIH, 6, w - this.mIH, y, 5);
            }
            else if (this.mGraph.mOffset == mOffsetMax)
            {
                // only left arrow
                g.drawRegion(icon, 0, 0, this.mIH, this.mIH, 7, w - this.mIH, y, 5);
            }
            else
            {
                // left+right arrow
                g.drawRegion(icon, 0, 0, this.mIH, this.mIH, 6, w - this.mIH, y, 5);
                g.drawRegion(icon, 0, 0, this.mIH, this.mIH, 7, w - this.mIH * 2, y, 5);
            }

            // The graph is drawn below the header, 12 pixels in.
            this.mGraph.draw(12, this.mIH + 12, g);
        }

        /// <summary>
        /// After close, mGraph is null, so the pointer and key handlers stop scrolling.
        /// </summary>
        public virtual void close()
        {
            remove();
            this.mGraph = null;
            mThis = null;
        }

        public override bool pointerPressed(int x, int y)
        {
            this.mPointerX = x;
            this.mPointerY = y;
            if (y > getDrawHeight())
            {
                close();
            }

            return true;
        }

        public override bool pointerDragged(int x, int y)
        {
            if (this.mPointerX != -1)
            {
                int diffX = this.mPointerX - x;
                int diffY = this.mPointerY - y;
                // A drag of more than 32 pixels scrolls one step: leftward or upward moves forward
                // (8), rightward or downward moves back (4). Setting mPointerX to -1 allows only
                // one step per press. Example: press at x 200 and drag to 150; diffX is 50, so
                // evalKeyPressed(8) runs.
                if (diffX > 32 || diffY > 32)
                {
                    this.mPointerX = -1;
                    evalKeyPressed(8);
                }
                else if (diffX < -32 || diffY < -32)
                {
                    this.mPointerX = -1;
                    evalKeyPressed(4);
                }
            }
            return true;
        }

        public override bool pointerReleased(int x, int y)
        {
            if (this.mGraph != null)
            {
                int w = getWidth();
                int vgOffsMax = this.mGraph.mW - w;
                w = w - 8;
                // Only taps in the top band, twice the icon height, act. At the last offset every
                // such tap steps back. Otherwise a tap within the rightmost icon width steps
                // forward and any other tap steps back.
                if (y < this.mIH * 2)
                {
                    if (this.mGraph.mOffset == vgOffsMax)
                    {
                        evalKeyPressed(4);
                    }
                    else
                    {
                        if (x > w - this.mIH)
                        {
                            evalKeyPressed(8);
                        }
                        else
                        {
                            evalKeyPressed(4);
                        }
                    }
                }
            }
            return true;
        }

        public override bool keyPressed(int keyCode)
        {
            // Game actions other than 4 and 8 close the layer through evalKeyPressed's default
            // branch.
            evalKeyPressed(getGameAction(keyCode));
            return true;
        }

        public virtual void evalKeyPressed(int key)
        {
            if (this.mGraph != null)
            {
                int w = getWidth();
                // The step size is half the canvas width.
                int ox = w / 2;
                int vgOffsMax = this.mGraph.mW - w;
                int c1 = key;
                // Example: with a canvas 240 wide and a graph 600 wide, vgOffsMax is 360 and each
                // step is 120. Forward goes 0, 120, 240, 360 and stops there by clamping; back
                // returns to 0. A graph no wider than the canvas gives a vgOffsMax of 0 or less
                // and never scrolls.
                switch (c1)
                {
                    case 4:
                        if (vgOffsMax > 0 && this.mGraph.mOffset > 0)
                        {
                            this.mGraph.mOffset -= ox;
                            if (this.mGraph.mOffset < 0)
                            {
                                this.mGraph.mOffset = 0;
                            }
                        }
                        break;

                    case 8:
                        if (vgOffsMax > 0 && this.mGraph.mOffset <= vgOffsMax)
                        {
                            this.mGraph.mOffset += ox;
                            if (this.mGraph.mOffset >= vgOffsMax)
                            {
                                this.mGraph.mOffset = vgOffsMax;
                            }
                        }
                        break;

                    default:
                        close();
                        break;
                }
                repaint();
            }
        }
    }

}
