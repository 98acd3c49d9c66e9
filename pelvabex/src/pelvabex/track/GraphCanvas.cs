using java.lang;
using javax.microedition.lcdui;
using shared.valderen.track;
using pelvabex.gui;

namespace pelvabex.track
{
	/// <summary>
	/// This Canvas is used to draw a track graph.
	/// </summary>
	public class GraphCanvas:Canvas, TrackInfo
	{
		private void  initMembers()
		{
			mGraphics = null;
		}
		public GraphCanvas()
		{
			initMembers();
		}
		public virtual shared.valderen.track.Track getTrack()
		{
			return mTrack;
		}
		/// <summary>
		/// The new track waits in mPTrack until the next paint takes it over; the graph is only
		/// rebuilt here once a size is known.
		/// </summary>
		public virtual void  setTrack(shared.valderen.track.Track track)
		{
			// paint is called afterwards
            mPTrack = track;
            if (mW > 0 && mH > 0)
            {
                initGraph(mW, mH);
            }
		}
		
		/// The TrackGraph instance
		public TrackGraph mGraph;
		
		/// internal saving for graphics
		public javax.microedition.lcdui.Graphics mGraphics;
		
		/// automatic paint values
		public int mH, mW;
		
		/// meters per pixel distance
		public float mDis;
		
		/// track to display
		public shared.valderen.track.Track mTrack;

        /// nextTrackToDisplay
        public shared.valderen.track.Track mPTrack;
        
		/// index on the simplified point list
		public int mSize;
		
		/// the actual position in the track graph
		public shared.valderen.location.Coordinate mLocation;

		public override void paint(javax.microedition.lcdui.Graphics g)
		{
			
			int w = getWidth();
			int h = getHeight();
			// The stored size is compared with the current one because lcdui gives no size on
			// resize, so a change can only be noticed here.
			bool isResize = w != mW || !(h == mH);
			mW = w;
			mH = h;
			
			//draw background color
			g.setColor(0xffffff);
			g.fillRect(0, 0, mW, mH);
			
			// needed on resize event because lcdui does not pass a size here
			if (isResize || (mPTrack!=null && mPTrack!=mTrack))
			{
                // A pending track replaces the shown one; the pending slot is then cleared so the
                // swap happens only once.
                if (mPTrack != null && mPTrack != mTrack)
                {
                    // we have a new track to show
                    mTrack = mPTrack;
                }
                else if (mTrack == null && mPTrack != null)
                {
                    mTrack = mPTrack;
                }
				initGraph(mW, mH);
			    mPTrack = null;
			}
			
			// only if we are in a sane state
			if (mGraph != null)
			{
				// needed on track change
				initPos();
				mGraph.draw(g);
			}
		}
		
		public virtual void  initPos()
		{
		}

        public virtual void initGraph(int width, int height)
        {
            // Without points, altitude data and an altitude range no graph is built, and mGraph
            // is cleared.
            if (mTrack != null && mTrack.getTrackPointCount() > 0 && mTrack.containsAltitudeInfo() && mTrack.hasAltRange())
            {
                // update parameters
                mW = (width == 0) ? getWidth() : width;
                mH = (height == 0) ? getHeight() : height;

                // re init track graph
                mGraph = new TrackGraph(
                           mTrack,
                           0,
                           0,
                           mW,
                           mH - GuiMaster.FONT_SMALL.getHeight(),
                           0, null);
                mGraph.setPosMax(mTrack);
            }
            else
            {
                mGraph = null;
            }
        }
        
        public virtual bool isViewable()
        {
            // True once either side has a size and a track is set, even if no graph could be
            // built.
            return (mW != 0 || mH != 0) && mTrack != null;
			}
		
		public virtual void  setPos(shared.valderen.location.Coordinate location)
		{
			if (mGraph != null && mTrack != null)
			{
				if (location != null)
				{
					// When the position cannot be placed on the track, the marker goes back to 0.
					int[] len = mTrack.mTrackStatistic.getTrackLengthTime(location);
					if (len != null)
					{
						// len[0] gives both the distance for the marker and the point where the
						// altitude is read; len[1] is passed on as the third value.
						mGraph.setPos(len[0], TrackStatistic.calcAltitude(mTrack.mTrackData.mSimplifyPoints, len[0]), len[1]);
					}
					else
					{
						mGraph.setPos(0);
					}
				}
				else
				{
					mGraph.setPos(0);
				}
			}
		}

        public override void showDialog()
        {
        }

        public override void hideDialog()
        {
        }
    }
}
