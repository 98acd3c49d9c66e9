/*
 * Process-wide registry of map and atlas descriptors read from a packaged file list, plus open-map
 * atlases found in a net maps folder. The packaged lists load on first request through
 * createAndLoad, which resolves the package path and calls load. getMapAtlas adds a fresh folder
 * scan on each call.
 */
using System;
using shared.valderen.io;

using pelvabex.apps.common;
using pelvabex.map.descriptor;
using pelvabex.map.descriptor.format;
using shared.valderen.util;
using java.util;
using pelvabex.io;

namespace pelvabex.map
{
	
	public class NetMapDescriptors : java.lang.ObjectJava
	{
		public static NetMapDescriptors mInstance;
					
		public  MapDescriptorBase[] mMapAtlasDescriptors;
		public  MapDescriptorBase[] mMapDescriptors;
			
		virtual public MapDescriptorBase[] getMapDescriptors() {
			if(mMapDescriptors == null) {
				createAndLoad();
			}
			return mMapDescriptors;
		}
		virtual public MapDescriptorBase[] getMapAtlas() {
			if(mMapAtlasDescriptors == null) {
				createAndLoad();
			}
			
			MapDescriptorBase[] atlas1 = mMapAtlasDescriptors;
			// The folder is rescanned on every call, so atlases placed there show up without a
			// reload, while the packaged part stays cached.
			MapDescriptorBase[] atlas2 = loadOpenMapsFromNetMapsFolder();
			
			MapDescriptorBase[] atlases = MapDescriptorBase.concat(atlas1,atlas2);
			
			return atlases;
		}
		
		virtual public MapDescriptorBase[] loadOpenMapsFromNetMapsFolder()
		{
			
			VectorNS<MapAtlas> atlases = new VectorNS<MapAtlas>();
			
			string path = Application.getInstance().getDirectory("net/512x512/maps");
			FileList filelist = new FileList(1, new String[]{path});
			FormatOpenMap map	= new FormatOpenMap();
					

			// Only files accepted by FormatOpenMap.doesMatch are loaded, and load results without
			// an atlas are skipped.
			for(int i=0; i < filelist.getFileCount();i++) {
				
				FileList.FileListEntry entry =  filelist.getFile(i);
				
				if(map.doesMatch(entry.getUrl())) {
					
					LoadResult descs = map.load(entry.getUrl());
					if(descs != null && descs.getMapAtlas() != null)
						atlases.add(descs.getMapAtlas());			
				}
			}
			
			return atlases.toArray<MapDescriptorBase>(new MapDescriptorBase[atlases.size()]);
		}

		
		/// <summary>
		/// Creates the instance on the first call. A construction failure is logged and then
		/// rethrown as a RuntimeException that carries its message.
		/// </summary>
		public static NetMapDescriptors getInstance() {
			if(mInstance == null) {
				try {
					mInstance = new NetMapDescriptors();
				} catch(System.Exception e) {		
					shared.valderen.util.Log.logErrorNoUi("Creating NetMapDescriptors()",e);
					throw new java.lang.RuntimeException("NetMapDescriptors: " + System.ExceptionEx.getMessage(e)); 
					
				}
			}
			return mInstance;
		}
		/// <summary>
		/// Clears the instance, so the next getInstance builds a new one.
		/// </summary>
		public static void initStatic() {
			mInstance = null;
		}

		virtual public void createAndLoad()
		{
			string pkfile = NetContentLoader.getInstance().getPropertiesPkFileFullPath(NetContentLoader.ExtractFromResource);
			load(pkfile);
			
		}
		
		virtual public void load(string pkfile)
		{
			java.util.Vector<string> lines = FileIo.file2LinesFromEnd(pkfile + "/@files", -1);
			
			int count = lines.size();
			
			pelvabex.util.VectorNS atlases = new pelvabex.util.VectorNS();
			pelvabex.util.VectorNS maps = new pelvabex.util.VectorNS();

			// Index 0 of the list is skipped, and each later line is joined to pkfile. Entries
			// ending in map.mf become map descriptors, and entries ending in atlas.mf become
			// atlases.
			for(int i=1; i < count;i++) {

				string desc = lines.elementAt(i);
				string file = pkfile + desc;
				
				if(System.StringEx.endsWith(desc,"map.mf")) {
					maps.addElement ( new MapDescriptor(file, false, null));
					
				} else if(System.StringEx.endsWith(desc,"atlas.mf")) {
					MapAtlas atl = new MapAtlas(file);
					
					// An atlas equal to one already collected is dropped; map entries are not
					// checked for duplicates.
					if(!atlases.contains(atl))
						atlases.addElement( atl);
				}
			}
			
			mMapAtlasDescriptors   = MapDescriptorBase.convert(atlases);
			mMapDescriptors        = MapDescriptorBase.convert(maps);
			
		} 
	}
}
