/*
 * Base class for data sources that load asynchronously. Refresh queues a loading ticker on the UI
 * thread, then hands a GetDataRunnable to the executor. That runnable calls the subclass's getData
 * off the UI thread and queues a FillRunnable back to fill the view. Subclasses supply only
 * getData.
 */
using java.lang;
using javax.microedition.lcdui;
using shared.valderen.lang;
using shared.valderen.util;
using Executor = pelvabex.util.Executor;
using ExecutorId = pelvabex.util.ExecutorId;
namespace shared.valderen.uidatasource
{
	public abstract class UiDataSource<T> : ObjectJava, IUiDataSource<T> where T : class
	{

		private void initMembers()
		{
			this.executorId = ExecutorId.Default;
		}

		public UiDataSource()
		{
			initMembers();
		}

		public pelvabex.util.ExecutorId executorId;

		public abstract VectorNS<T> getData();

		public virtual void refresh(IFillable<T> fillable)
		{
			// This is queued before the fetch starts, because callSerially runs tasks in queue
			// order; the ticker is therefore set before the FillRunnable that later clears it.
			Display.getDisplay(null).callSerially(new ShowLoadingTicker(fillable));
			Executor.exec(new GetDataRunnable<T>(fillable, this));
		}

		/// <summary>
		/// Returns this so the call can be chained right after construction.
		/// </summary>
		public virtual UiDataSource<T> setExecutorId(ExecutorId executorId)
		{
			this.executorId = executorId;
			return this;
		}

		public class ShowLoadingTicker : Runnable
		{
			private IFillable<T> fillable;

			public ShowLoadingTicker(IFillable<T> fillable)
			{
				this.fillable = fillable;
			}

			public virtual void run()
			{
				// called on the UI thread
				fillable.setTicker(new Ticker(StringTable.mLoading));
			}
		}
	}
}
