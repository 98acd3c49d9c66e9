/*
 * Shows a GPS status icon in the bottom-right corner, with an optional red REC or PAU marker.
 * stateUpdated folds the location and map validity into a state code and keeps it in mLastState.
 * It forwards the code to mNewState only while enabled or for state 3. draw loads the matching
 * icon only when mNewState differs from the state last drawn. setEnabled either restores the last
 * state or picks a disabled icon.
 */
using System;
using javax.microedition.lcdui;
using pelvabex.apps.common;
using pelvabex.gui;
using pelvabex.util;
using shared.valderen.location;

namespace pelvabex.map
{
	/// <summary> Visualizes the status of the GPS System.
	/// 
	/// </summary>
	public class Satellite : MapComponentAdapter
	{
		public Image mImage;
		public int mImageHeight;
		public int mState;
		public int mNewState;
		public int mLastState;
		public bool mRecording;
		public bool mPause;

		public const int NO_VALID_MAP = 99;

		public Satellite(IMapComponentHost mapComponentHost):base(mapComponentHost)
		{
			//init Grafik
			mImage = Icons.getIcon("d_sat.png");
			if (mImage != null)
				mImageHeight = mImage.getHeight();
			// The component starts in state 3, which shows no icon.
			mNewState = 3;
			mLastState = mNewState;
			setEnabled(true);
		}

		public override bool setDrawingScale(float scale)
		{
			return false;
		}
		
		// ************************************************ Life Cycle
		//hier können beschreibende Grafiken aufgesetzt werden
		public virtual void stateUpdated(int state, ILocation gps_information, bool validMap)
		{
			if (state == ILocationListenerImpl.AVAILABLE)
			{
				// An AVAILABLE report is downgraded to TEMPORARILY_UNAVAILABLE when there is no
				// location or it is invalid. Otherwise it becomes NO_VALID_MAP when the map is not
				// valid.
				if (gps_information == null || (!gps_information.getLocation().isValid()))
					state = ILocationListenerImpl.TEMPORARILY_UNAVAILABLE;
				else if (!validMap)
					state = NO_VALID_MAP;
			}
			mLastState = state;
			// immer einholen falls wir die sat not available status haben
			if (mEnabled || state == 3)
			{
				mNewState = state;
			}
		}
		
		public override bool draw(Graphics g)
		{
			// The icon is reloaded only on a state change; any unlisted state keeps the previous
			// image.
			if (mState != mNewState)
			{
				mState = mNewState;
				switch (mState)
				{
					
					case 0:
						mImage = Icons.getIcon("d_sat.png");
						break;
					
					case 1:
						mImage = Icons.getIcon("ae_sat.png");
						break;
					
					case ILocationListenerImpl.TEMPORARILY_UNAVAILABLE:
						mImage = Icons.getIcon("e_sat.png");
						break;
					
					case 3:
						mImage = null;
						break;
					
					case NO_VALID_MAP:
						mImage = Icons.getIcon("ad_sat.png");
						break;
					}
			}
			// With no icon (state 3), the REC/PAU marker is hidden too.
			if (mImage != null)
			{
				int x = mWidth - mImageHeight;
				int y = mHeight - mImageHeight - 5;
				g.drawImage(mImage, x, y, 5);
				if (mRecording)
				{
					g.setColor(0xff0000);
					g.setFont(GuiMaster.FONT_SMALL_BOLD);
					if (mPause)
						g.drawString("PAU", mWidth - 2, y, 66);
					else
						g.drawString("REC", mWidth - 2, y, 66);
				}
			}
			return true;
		}

		public override void setEnabled(bool en)
		{
			base.setEnabled(en);
			// shortly update gps state
			if (en)
			{
				// While enabled, the component asks for a fresh location event and shows the last
				// reported state.
				pelvabex.location.LocationProvider.fireLocation();
				mNewState = mLastState;
			}
			else
			{
				// While disabled, states that had a fix, a temporary loss or no valid map show the
				// state-0 icon. All others hide the icon.
				if (mLastState == ILocationListenerImpl.AVAILABLE || mLastState == ILocationListenerImpl.TEMPORARILY_UNAVAILABLE)
					mNewState = 0;
				else if (mLastState == NO_VALID_MAP)
					mNewState = 0;
				else
					mNewState = 3;
			}
		}

		// ************************************************ MapComponent impl

		public override void initAnchor()
		{
		}

		public override int keyAction(int key, int key_code)
		{
			return 0;
		}

		//********************************
		public override String getTxt()
		{
			return null;
		}

		public override System.String ToString()
		{
			return "Satellite";
		}

		public override bool useMapAnchor()
		{
			return false;
		}
	}
}
