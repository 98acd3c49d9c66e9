/*
 * Popup form that lists the versions of a map atlas. When the user leaves with Back after picking
 * a different version, it marks that version as in use on every listed atlas. It then calls the
 * subclass's onVersionChanged on the executor given at construction. With one version or none, it
 * shows the description and version as plain text.
 */
using System;
using javax.microedition.lcdui;

using shared.valderen.util;
using shared.valderen.microedition.lcdui;
using shared.valderen.lang;

using pelvabex.gui;
using pelvabex.map.descriptor;
using pelvabex.util;


namespace pelvabex.map
{
	public abstract class MapVersionChooseView : Form, CommandListener
	{
		public int currentVersion;
		public ChoiceGroup versionChoice;
		public VectorNS<MapAtlas> versions;
		
		public ExecutorId executorId;

		public abstract void onVersionChanged(MapAtlas newVersion);
		
		public MapVersionChooseView( MapAtlas atlas, ExecutorId threadOfCallback )
			:base(atlas.getPrintName(false), VisualisationMode.DisplayAsPopup)
		{
			setCommandListener(this);
			addCommand(GuiMaster.BACK_CMD);

			executorId = threadOfCallback;
			
			currentVersion = atlas.getCurUseVersion();
			versions = atlas.getAtlasVersions();
			
			// Sorting before the loop makes choice index i match versions.elementAt(i), and
			// commandAction relies on that match.
			if( versions != null && versions.size() > 1 )
			{
				versions.sort(new MapAtlasVersionComparator());
				versionChoice = new ChoiceGroup(StringTable.mCurVersion, Choice.EXCLUSIVE);
				
				int i = 0;
				foreach( MapAtlas atl in versions)
				{
				 	versionChoice.append( StringTable.mVersion + " " + atl.mMapVersion , null);
					
					if(atl.mMapVersion == currentVersion)
						versionChoice.setSelectedIndex(i, true);
					i++;
				}

				  
				append (versionChoice);
				append (atlas.getMapDescription(true));

				
			}else
				append (atlas.getMapDescription(true) + " " + StringTable.mVersion + " " + atlas.mMapVersion  );

		}
		
		
		virtual public void commandAction(Command c, Displayable d)
		{
			if(c == GuiMaster.BACK_CMD) {
			
				// versionChoice is null when there was at most one version, so then only the hide
				// below runs.
				if(versionChoice != null)
				{
					int chosenNumber = versionChoice.getSelectedIndex();
					if(chosenNumber >= 0 && versions != null && versions.size() > chosenNumber) {
						MapAtlas chosenVersion = versions.elementAt(chosenNumber);
						if(chosenVersion.mMapVersion != currentVersion)
						{
						
							// Each atlas in the list gets the same chosen version number before
							// the callback is queued.
							foreach( MapAtlas atl in versions)
								atl.setCurUseVersion(chosenVersion.mMapVersion);
								
					
							Executor.exec(new VersionSelectRunnable("Version select", chosenVersion, this), executorId);
						}
					}
				}
			}
			// Any command that reaches this method closes the view, whether or not a version
			// changed.
			hideDisplayable();

		}

		/// <summary>
		/// Carries the chosen atlas and the view, so onVersionChanged can run later on the executor
		/// given by executorId.
		/// </summary>
		public class VersionSelectRunnable : ProtectedRunnable
		{
			private MapAtlas chosenVersion;
			private MapVersionChooseView view;

			public VersionSelectRunnable(string name, MapAtlas chosenVersion, MapVersionChooseView view)
				: base(name)
			{
				this.chosenVersion = chosenVersion;
				this.view = view;
			}

			override public void runProtected()
			{
				view.onVersionChanged(chosenVersion);
			}
		}

	}
}
