/*
 * Hands the loaded data vector to its fillable on the UI thread, then clears the ticker to end the
 * loading indicator that refresh showed.
 */
using java.lang;
using shared.valderen.util;
namespace shared.valderen.uidatasource
{
	public class FillRunnable<T> : ObjectJava, Runnable where T : class
	{
		public IFillable<T> fillable;
		public VectorNS<T> data;

		public FillRunnable(IFillable<T> fillable, VectorNS<T> data)
		{
			this.fillable = fillable;
			this.data = data;
		}

		public virtual void run()
		{
			// called on the UI thread
			fillable.fill(data);
			fillable.setTicker(null);
		}
	}
}
