using System;
using java.lang;
using javax.microedition.lcdui;
using shared.valderen.util;
namespace shared.valderen.uidatasource
{
	/// <summary>
	/// Worker-side step: fetches the data and then queues the UI fill.
	/// </summary>
	public class GetDataRunnable<T> : ObjectJava, Runnable where T : class
	{
		public IFillable<T> fillable;
		public UiDataSource<T> dataSource;

		public GetDataRunnable(IFillable<T> fillable, UiDataSource<T> dataSource)
		{
			this.fillable = fillable;
			this.dataSource = dataSource;
		}

		public virtual void run()
		{
			// called on the TP thread
			try
			{
				VectorNS<T> data = dataSource.getData();
				Display.getDisplay(null).callSerially(new FillRunnable<T>(fillable, data));
			}catch(System.Exception exception)
			{
				// The error is shown, not rethrown, so the executor thread keeps running; an empty
				// fill first clears the loading ticker set by refresh.
				Display.getDisplay(null).callSerially(new FillRunnable<T>(fillable, new VectorNS<T>()));
				Log.logError("RefreshFailed \"" + ExceptionEx.getMessage(exception) + "\"!", exception, false);
			}
		}
	}
}
