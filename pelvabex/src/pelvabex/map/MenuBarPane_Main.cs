/*
 * Builds the main menu bar items and chooses which of them to show from the platform and the
 * available space, choosing again whenever the size changes. For 3D maps, the first call builds a
 * zoom popup list: one entry per map reference of a MapAtlas, then a fixed "2x" entry. The initial
 * selection comes from the prop_3d_zoom property. Selecting an executed entry turns its stored
 * value into a zoom level and passes it to the subclass's openZoom.
 */
using System;
using pelvabex.mainmenu;
using pelvabex.map.descriptor;
namespace pelvabex.map
{
	using Log = shared.valderen.util.Log;
	using WmMenuList = pelvabex.gui.WmMenuList;
	using PropertyManagerMe = pelvabex.util.PropertyManagerMe;
	using Icons = pelvabex.util.Icons;
	using IconState = shared.valderen.util.IconState;
	using Platform = valderen.platform.Platform;
	public abstract class MenuBarPane_Main:MenuBarPane
	{
		/// <summary>
		/// These identifiers are given to the matching MenuBarItem in initMembers.
		/// </summary>
		public const int MENU_ID = 0;
		public const int SEARCH_ID = 1;
		public const int ZOOM_ID = 2;
		public const int TRACK_ID = 3;
		public const int WP_ID = 4;
		public const int NMS_ID = 5;
		public const int STORE_ID = 6;
		
		public MenuBarItem mHideMenuItem;
		public MenuBarItem mSearchItem;
		public MenuBarItem mZoomMenuItem;
		public MenuBarItem mTrackMenuItem;
		public MenuBarItem mWpMenuItem;
		public MenuBarItem mNmsMenuItem;
		public MenuBarItem mStoreMenuItem;
		
		private void  initMembers()
		{
			mHideMenuItem = new MenuBarItem(MENU_ID, "home.svg", "MENU", 9, true);
			mSearchItem = new MenuBarItem(SEARCH_ID, "search.svg", "SUCHE", 9, true);
			mZoomMenuItem = new MenuBarItem(ZOOM_ID, "zoom.svg", "ZOOM", 9, true);
			mTrackMenuItem = new MenuBarItem(TRACK_ID, "track.svg", "TRACK", 9, true);
			mWpMenuItem = new MenuBarItem(WP_ID, "wp.svg", "WP", 9, true);
			mNmsMenuItem = new MenuBarItem(NMS_ID, "nms.svg", "NMS", 9, true);
			mStoreMenuItem = new MenuBarItem(STORE_ID, "download.svg", "SPEICHERN", 9, true);
		}
		
		public virtual MenuBarItem getHideMenuItem()
		{
			return mHideMenuItem;
		}
		public virtual MenuBarItem getSearchMenuItem()
		{
			return mSearchItem;
		}
		public virtual MenuBarItem getTrackMenuItem()
		{
			return mTrackMenuItem;
		}
		public virtual MenuBarItem getWpMenuItem()
		{
			return mWpMenuItem;
		}
		public virtual MenuBarItem getStoreMenuItem()
		{
			return mStoreMenuItem;
		}
		public abstract void  openZoom(int idx);
		public abstract int  getScale();
		
		
		/// <summary>
		/// initMembers must run first, because initButtonsSizeDependent reads the item fields it
		/// creates.
		/// </summary>
		public MenuBarPane_Main(int w, int h):base(null, w, h)
		{
			initMembers();
			initButtonsSizeDependent(w, h);
		}
		
		/// <summary>
		/// Errors from rebuilding the items are logged and not thrown, so the base sizing still
		/// stands.
		/// </summary>
		public override void initSize(int width, int height)
		{
			base.initSize(width, height);
			try
			{
				initButtonsSizeDependent(width, height);
			}
			catch (System.Exception e)
			{
				Log.logErrorNoUi("MenuBarPane_Main.initSize: " + e.ToString());
			}
		}
		
		/// <summary>
		/// On iPhone, six items are shown and NMS is left out. Elsewhere, seven are shown when
		/// hasMaxItems(6) and ALPHA_SUPPORT both hold, and otherwise mNextBackItem is appended for
		/// eight. The index of the last entry is passed along with the array.
		/// </summary>
		public virtual void  initButtonsSizeDependent(int width, int height)
		{
			MenuBarItem[] items;
			if (Platform.Instance.isIphone())
			{
				items = new MenuBarItem[]{mHideMenuItem, mSearchItem, mStoreMenuItem, mZoomMenuItem, mTrackMenuItem, mWpMenuItem};
			}
			else
			{
				if (hasMaxItems(6) && pelvabex.gui.GuiMaster.ALPHA_SUPPORT)
				{
					items = new MenuBarItem[]{mHideMenuItem, mSearchItem, mStoreMenuItem, mZoomMenuItem, mTrackMenuItem, mWpMenuItem, mNmsMenuItem};
				}
				else
				{
					items = new MenuBarItem[]{mHideMenuItem, mSearchItem, mStoreMenuItem, mZoomMenuItem, mTrackMenuItem, mWpMenuItem, mNmsMenuItem, mNextBackItem};
				}
			}
			setMenuItems(items, items.Length - 1);
		}
		
		public virtual void  onMapOpened(MapDescriptorBase desc)
		{
			updateZoomMenuList(desc);
		}
		public virtual void  showHidePopup()
		{
			showHidePopup(false);
		}
		/// <summary>
		/// Passing true only clears mIsNewVisible; passing false selects the NEXT_ID item.
		/// </summary>
		public virtual void  showHidePopup(bool show)
		{
			if (show)
			{
				mIsNewVisible = false;
				return ;
			}
			setCurrentItem(NEXT_ID);
		}
		public virtual void  showExitPopup()
		{
			mIsNewVisible = false;
			setFirstPane();
			setCurrentItem(0);
		}
		
		/// <summary>
		/// Does nothing until updateZoomMenuList has built the menu.
		/// </summary>
		public virtual void  zoomIdx(int idx)
		{
			WmMenuList menu = (WmMenuList) mZoomMenuItem.getMenu();
			if (menu != null)
			{
				menu.setSelectedIndex(idx, true);
			}
		}
		
		public virtual void  updateZoomMenuList(MapDescriptorBase map)
		{
			// Builds the menu only for 3D maps and only once; later calls keep the existing menu.
			if (!map.is3dMap() || mZoomMenuItem.getMenu() != null)
			{
				return ;
			}
			
			MapAtlas mapAtlas;
			if (map is MapAtlas)
			{
				mapAtlas = (MapAtlas) map;
			}
			else
			{
				mapAtlas = null;
			}
			MapAtlas curAtlas = mapAtlas;
			
			WmMenuList menu = new AnonymousClassWmMenuList(this);
			
			int curSelected = 0;
			try
			{
				// A value of "1" selects entry 0 and any other value selects entry 1; if the
				// lookup fails, the selection stays at 0.
				string zoom = PropertyManagerMe.getInstance().getProperty("prop_3d_zoom", "1");
				curSelected = (zoom.Equals("1"))?0:1;
			}
			catch (System.Exception)
			{
			}
			
			menu.setStyle(this);
			
			int n = 0;
			// A map that is not a MapAtlas gets only the 2x entry. An atlas with at most one
			// reference gets a "1:1" entry with value 0. Otherwise the references are listed in
			// reverse, each with its own index as its value; for example, three references are
			// listed as 2, 1, 0.
			if (curAtlas != null)
			{
				MapReference[] refs = curAtlas.getMapReferences();
				n = refs.Length;
				if (n <= 1)
				{
					menu.add(Icons.getIcon(Icons.mIconStyleSet.ListsStyle, IconState.Default, "map.svg"), "1:1", new java.lang.Integer(0));
				}
				else
				{
					for (int i = 0; i < refs.Length; i++)
					{
						int j = refs.Length - i - 1;
						if (pelvabex.apps.common.Permissions.getPERMISSION_ZOOM_BIGGER_THAN_TWO(j, false))
						{
							menu.add(Icons.getIcon(Icons.mIconStyleSet.ListsStyle, IconState.Default, "map.svg"), refs[j].mMapType, new java.lang.Integer(j));
						}
						else
						{
							menu.add(Icons.getIcon(Icons.mIconStyleSet.ListsStyle, IconState.Default, "map.svg"), refs[j].mMapType, new java.lang.Integer(j));
						}
					}
				}
			}
			// The negative value -2 marks this entry as a multiple of the current scale when
			// onItemSelected runs.
			menu.add(Icons.getIcon(Icons.mIconStyleSet.ListsStyle, IconState.Default, "map.svg"), "Zoom(+) 2x  ", new java.lang.Integer(-2));
			
			menu.doItemAutoSize();
			menu.setSelectedIndex(curSelected, true);
			mZoomMenuItem.setMenu(menu);
		}
		
		public class AnonymousClassWmMenuList:WmMenuList
		{
			public AnonymousClassWmMenuList(MenuBarPane_Main enclosingInstance)
			{
				InitBlock(enclosingInstance);
			}
			public AnonymousClassWmMenuList(object p0, MenuBarPane_Main enclosingInstance):base(p0)
			{
				InitBlock(enclosingInstance);
			}
			private void  InitBlock(MenuBarPane_Main enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
				InitBlock();
			}
			private MenuBarPane_Main enclosingInstance;
			/// <summary>
			/// Index of the last executed selection.
			/// </summary>
			public int mSelectedItem;
			
			private void  InitBlock()
			{
				mSelectedItem = 0;
			}
			public override void  initIdx(int idx)
			{
			}
			/// <summary>
			/// An entry's value is read from its context, with null treated as 0. A negative value
			/// is multiplied by getScale and floored at -4; for example, -2 at scale 1 gives -2,
			/// and -2 at scale 3 gives -6, which becomes -4.
			/// </summary>
			public override bool onItemSelected(bool executed, object item, int selected_item)
			{
				if (!executed)
					return false;
				
				mSelectedItem = selected_item;
				getString(selected_item);
				object zoom = getContext(selected_item);
				int newZoom = 0;
				if (zoom != null)
				{
					newZoom = ((java.lang.Integer) zoom).intValue();
				}
				if (newZoom < 0)
				{
					newZoom = enclosingInstance.getScale() * newZoom;
					if (newZoom < - 4)
					{
						newZoom = - 4;
					}
				}
				enclosingInstance.openZoom(newZoom);
				return true;
			}
		}
	}
}
