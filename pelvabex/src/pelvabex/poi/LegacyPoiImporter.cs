/*
 * Imports points of interest from older track files, once per installation. requestImportOldPois
 * checks a flag in the application state and, if it is not set, queues ImportRunnable on the POI
 * provider task. ImportRunnable calls requestImportOldPoisInternal, which loads every ".trk" file
 * in the "pois" directory whose name does not start with "_". It collects their points into one
 * PoiCollection and stores each point, then renames the files and sets and saves the flag.
 * Exceptions from either entry point are logged without UI and not rethrown.
 */
namespace pelvabex.poi
{
	using System;
	using FileIo = pelvabex.io.FileIo;
	using FileList = pelvabex.io.FileList;
	using Poi = shared.valderen.mapobject.Poi;
	using PoiCollection = shared.valderen.mapobject.PoiCollection;
	using TrackParameterFactory = shared.valderen.track.TrackParameterFactory;
	using Trk = shared.valderen.track.Track;
	using Executor = pelvabex.util.Executor;
	using ExecutorId = pelvabex.util.ExecutorId;
	using Log = shared.valderen.util.Log;


	using Application = pelvabex.apps.common.Application;

	public class LegacyPoiImporter : java.lang.ObjectJava
	{

	  public static void requestImportOldPois()
	  {
		try
		{
		  if (!Application.getInstance().getApplicationState().getLegacyPoisAlreadyImportet())
		  {
			Log.println("#Begin Import legacy pois");
			// The import runs on the executor's POI provider task, so the caller returns before
			// any file is read.
			Executor.exec(new LegacyPoiImporter.ImportRunnable(), ExecutorId.POI_PROVIDER_TASK_ID);
		  }
		}
		catch (Exception e)
		{
		  Log.logErrorNoUi("#LegacyPoiImport1", e);
		}
	  }

	  /// <summary>
	  /// Lets the import be queued on an executor; its result count is discarded.
	  /// </summary>
	  public class ImportRunnable : java.lang.Runnable
	  {
		public ImportRunnable()
		{
		}

		public virtual void run()
		{
		  requestImportOldPoisInternal();
		}
	  }

	  public static int requestImportOldPoisInternal()
	  {
		int cnt = 0;
		try
		{
		  Application.getInstance().getApplicationState();
		  string dir = Application.getInstance().getDirectory("pois");
		  FileList fl = new FileList(3, new string[]{dir});
		  PoiCollection coll = new PoiCollection();
		  shared.valderen.util.VectorNS<FileList.FileListEntry> found = new shared.valderen.util.VectorNS<FileList.FileListEntry>();
		  for (int i = 0; i < fl.getFileCount(); i++)
		  {
			FileList.FileListEntry e = fl.getFile(i);
			// The name is lowercased before the extension test, so ".TRK" and ".Trk" also match.
			if (e != null && (e.getFileName().ToLower().EndsWith(".trk", StringComparison.Ordinal)))
			{
			  // A leading "_" is the mark the rename below adds, so files imported before are
			  // skipped here.
			  if (!(e.getFileName().StartsWith("_", StringComparison.Ordinal)))
			  {
				string s = e.mFullFileName;
				Log.println("#Legacy PoiFile Found: \"" + s + "\"");
				// Points from all files go into the single coll, so nothing is stored until every
				// file has loaded; one bad file aborts the whole run.
				Trk.loadTrack(TrackParameterFactory.getInstance().getParameters(), s).getPois(coll, false, null);
				found.addElement(e);
			  }
			}
		  }

		  foreach (Poi p in coll.getPois())
		  {
			Log.println("poi: " + p.getPosition().getCoordinate() + ": " + p.getName());
			PoiProvider.getInstance().storePoiSynch(p);
			cnt++;
		  }
		  // Renaming marks a file as imported, only once all points are stored, so a failed run
		  // leaves every file to be imported again.
		  foreach (FileList.FileListEntry f in found)
		  {
			FileIo.rename(f.mFullFileName, "_" + f.getFileName());
		  }

		  Log.println("#Legacy Pois imported " + cnt);
		  // The flag is saved only when no step above threw, so after a failure a later request
		  // runs the import again.
		  Application.getInstance().getApplicationState().setLegacyPoisAlreadyImportet(true).save();

		}
		catch (Exception e)
		{
		  Log.logErrorNoUi("#LegacyPoiImport2", e);
		}
		// Counts points stored before any exception, so a run that fails midway still returns the
		// partial count.
		return cnt;
	  }



	}

}
