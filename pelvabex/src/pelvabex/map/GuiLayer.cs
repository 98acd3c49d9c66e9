using System;
using javax.microedition.lcdui;
using shared.valderen.lang;
using shared.valderen.location;
using shared.valderen.mapobject;
using shared.valderen.util;
using pelvabex.apps.common;
using pelvabex.gui;
using pelvabex.license;
using pelvabex.mainmenu;

namespace pelvabex.map
{
	/// <summary>
	/// The layer over the map: the info pane with its text slots, the map-blocked window of a
	/// map that is not (or only for a demo time) licensed, and the state of the position hot
	/// button (mPos: flag 2 keeps the map on the position with north up, flag 64 turns it with
	/// the heading) and of the statistic hot button (mHotStat). It is the IGui of the map layers.
	/// </summary>
	public class GuiLayer : CanvasLayer, IGui
	{
		public const int POS_ID = 1;
		public const int HOTSTAT_ID = 2;

		public static string LOAD_MAP_STR = StringTable.mMapCanvas_Loading;

		public static MenuBarItem mPos = new MenuBarItem(POS_ID, null, null, MenuBarItem.MENU_STATE_ALIVE_ITEM, false);
		public static MenuBarItem mHotStat = new MenuBarItem(HOTSTAT_ID, null, null, MenuBarItem.MENU_STATE_ALIVE_ITEM, false);

		/// <summary>The map and permission the blocked window was last decided for.</summary>
		private static object mBlockedMap;
		private static bool mBlocked;

		public InfoPane mInfoPane;
		public MapBlockedWindow mBlockedWindow;
		public IMapLayer mMapLayer;
		public int mZoomIdx;
		public int mRotation;
		public int mScale;
		public bool mHttpProgressDisabled;

		public GuiLayer()
		{
			mInfoPane = new InfoPane(this);
			mInfoPane.setEnabled(true);
		}

		/// <summary>
		/// Records the permission of the shown map; true when the blocked window must now be
		/// shown (the map is not granted and was not blocked before). A granted map closes the
		/// window.
		/// </summary>
		public static bool updateMapBlockedWindowState(object map, PermissionState state)
		{
			lock (typeof(GuiLayer))
			{
				bool blocked = state != null && !state.getGranted();
				bool show = blocked && (!mBlocked || mBlockedMap != map);
				mBlockedMap = map;
				mBlocked = blocked;
				if (!blocked && Application.getInstance() != null && Application.getInstance().getGui() is GuiLayer)
				{
					((GuiLayer) Application.getInstance().getGui()).hideMapBlockedWindow();
				}
				return show;
			}
		}

		public virtual void hideMapBlockedWindow()
		{
			if (mBlockedWindow != null)
			{
				mBlockedWindow.setEnabled(false);
				mBlockedWindow = null;
				repaint();
			}
		}

		public override void paint(Graphics g)
		{
			base.paint(g);
			if (mInfoPane.isEnabled())
			{
				mInfoPane.draw(g);
			}
			if (mBlockedWindow != null && mBlockedWindow.isEnabled())
			{
				mBlockedWindow.draw(g);
			}
		}

		public override bool pointerPressed(int x, int y)
		{
			if (mBlockedWindow != null && mBlockedWindow.isEnabled() && mBlockedWindow.pointerPressed(x, y))
			{
				return true;
			}
			return mInfoPane.isEnabled() && mInfoPane.contains(x, y) && mInfoPane.pointerPressed(x, y);
		}

		public override bool pointerReleased(int x, int y)
		{
			if (mBlockedWindow != null && mBlockedWindow.isEnabled() && mBlockedWindow.pointerReleased(x, y))
			{
				repaint();
				return true;
			}
			return mInfoPane.isEnabled() && mInfoPane.contains(x, y) && mInfoPane.pointerReleased(x, y);
		}

		public override bool contains(int x, int y)
		{
			return (mBlockedWindow != null && mBlockedWindow.isEnabled()) || mInfoPane.contains(x, y);
		}

		public override void initSize()
		{
			base.initSize();
			mInfoPane.initSize(getWidth(), getHeight());
			if (mBlockedWindow != null)
			{
				mBlockedWindow.initSize(getWidth(), getHeight());
			}
		}

		#region IGui

		public virtual void setInfoPaneText(string text, int slot)
		{
			setInfoPaneText(text, slot, true);
		}

		public virtual void setInfoPaneText(string text, int slot, bool repaint)
		{
			mInfoPane.setText(text, slot);
			if (repaint)
			{
				this.repaint();
			}
		}

		public virtual string[] getInfoPaneText(int slot)
		{
			return mInfoPane.getText(slot);
		}

		public virtual void setInfoPaneLocation(Coordinate location)
		{
			mInfoPane.setLocation(location);
		}

		public virtual void setMap(IMapLayer mapLayer, bool intern)
		{
			mMapLayer = mapLayer;
		}

		public virtual void setMenuZoomIdx(int idx)
		{
			mZoomIdx = idx;
		}

		public virtual void setRotation(int angle)
		{
			mRotation = angle;
		}

		public virtual void setScale(int scale)
		{
			mScale = scale;
		}

		public virtual bool isSatelliteEnabled()
		{
			return mInfoPane.isSatelliteEnabled();
		}

		public virtual void setSatelliteEnabled(bool enabled)
		{
			mInfoPane.setSatelliteEnabled(enabled);
		}

		public virtual void disableHttpStandardProgresssListener(bool disable)
		{
			mHttpProgressDisabled = disable;
		}

		/// <summary>
		/// Shows the blocked window with the info text and, for a demo permission, the remaining
		/// demo time; its button leads to the products of the content ids.
		/// </summary>
		public virtual void displayMapBlockedWindow(ContentId[] contentIds, string info, PermissionState permissionState)
		{
			IFunction0<java.lang.Long> demo = permissionState != null && permissionState.isTemporary() ? permissionState.getDemoRemainingDuration() : null;
			mBlockedWindow = new MapBlockedWindow(LicenseManager.me(), contentIds, info, demo);
			mBlockedWindow.initSize(getWidth(), getHeight());
			repaint();
		}

		/// <summary>Shows the names of the points of interest in the general info slot.</summary>
		public virtual void showPoiInfo(VectorNS<Poi> pois, bool center)
		{
			if (pois == null || pois.size() == 0)
			{
				setInfoPaneText(null, -1);
				return;
			}
			java.lang.StringBuffer sb = new java.lang.StringBuffer();
			for (int i = 0; i < pois.size(); i++)
			{
				if (i > 0)
				{
					sb.append("\n");
				}
				sb.append(pois.elementAt(i).getName());
			}
			setInfoPaneText(sb.ToString(), -1);
		}

		/// <summary>
		/// The layer switch panel (LayerSwitchTabs) sits on a TabController, which shows nothing on
		/// this platform, so there is no dialog to show.
		/// </summary>
		public virtual void showLayerSwitchDialog()
		{
		}

		/// <summary>This layer keeps no layer switch dialog, so there is none to reset.</summary>
		public virtual void resetLayerSwitchDialog()
		{
		}

		public virtual void startProgressAnimationTicker(bool start, string text)
		{
			GuiMaster.startProgressAnimationTicker(start, text);
		}

		public virtual void showTopAnimated(Displayable displayable)
		{
			displayable.showTopAnimated(GuiMaster.getDefaultDisplay().getCurrent(), 0, null);
		}

		#endregion
	}
}
