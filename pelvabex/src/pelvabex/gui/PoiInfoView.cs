using javax.microedition.lcdui;
using shared.valderen.lang;
using shared.valderen.location;
using shared.valderen.mapobject;
using shared.valderen.microedition.lcdui;
using shared.valderen.util;
using pelvabex.apps.common;

namespace pelvabex.gui
{
	/// <summary>
	/// The points of interest in a list over the map (the waypoints plugin's list), each with its
	/// distance from the last position given: choosing one closes the list and, with center set,
	/// moves the map to the point.
	/// </summary>
	public class PoiInfoView : RichList, CommandListener
	{
		public VectorNS<Poi> mPois = new VectorNS<Poi>();
		public bool mCenter;
		public Coordinate mLocation;

		public PoiInfoView(Poi poi) : this(null, true)
		{
			VectorNS<Poi> pois = new VectorNS<Poi>();
			pois.addElement(poi);
			fill(pois);
		}

		public PoiInfoView(IVectorNsRead<Poi> pois, bool center) : base(StringTable.mWaypoints, Choice.IMPLICIT)
		{
			mCenter = center;
			addCommand(GuiMaster.BACK_CMD);
			setCommandListener(this);
			if (pois != null)
			{
				fill(pois);
			}
		}

		public virtual void fill(IVectorNsRead<Poi> pois)
		{
			deleteAll();
			mPois.removeAllElements();
			for (int i = 0; i < pois.size(); i++)
			{
				Poi poi = pois.elementAt(i);
				mPois.addElement(poi);
				string text = poi.getName();
				if (mLocation != null)
				{
					// Whole meters below 1 km, else km with one decimal.
					int dist = (int)mLocation.distanceWithoutAltitude(poi.getPosition().getCoordinate());
					text += dist < 1000 ? " (" + dist + "m)" : " (" + (dist / 100) / 10.0 + "km)";
				}
				append(text, null);
			}
		}

		/// <summary>
		/// The position moved: the same points again with their distances from it.
		/// </summary>
		public virtual void fill(Coordinate location)
		{
			mLocation = location;
			VectorNS<Poi> pois = new VectorNS<Poi>();
			for (int i = 0; i < mPois.size(); i++)
			{
				pois.addElement(mPois.elementAt(i));
			}
			fill(pois);
		}

		public virtual bool isVisible()
		{
			return isShown();
		}

		public virtual void commandAction(Command c, Displayable d)
		{
			if (c == GuiMaster.BACK_CMD)
			{
				hideAnimated();
				return;
			}
			int i = getSelectedIndex();
			if (i >= 0 && i < mPois.size())
			{
				gotoLocation(mPois.elementAt(i).getPosition().getCoordinate());
			}
		}

		public virtual void gotoLocation(Coordinate pos)
		{
			hideAnimated();
			if (mCenter && Application.getInstance() != null && Application.getInstance().getMap() != null)
			{
				Application.getInstance().getMap().setLocationWithReason(SetLocationReason.GotoWaypoint, pos);
			}
		}
	}
}
