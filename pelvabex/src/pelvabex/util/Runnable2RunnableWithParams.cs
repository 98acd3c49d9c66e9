/*
 * Adapts a RunnableWithParams and a fixed argument to the Runnable interface, passing that
 * argument on each run and doing nothing when no target was given.
 */
using pelvabex.gui;

namespace pelvabex.util
{
	public class Runnable2RunnableWithParams : java.lang.ObjectJava, java.lang.Runnable
	{
		public RunnableWithParams mRunnableWithParams;
		public object mParam;
		
		public Runnable2RunnableWithParams(RunnableWithParams runnable,object param)
		{
			mRunnableWithParams = runnable;
			mParam = param;
		}
		
		public virtual void  run()
		{
			if (mRunnableWithParams != null)
				mRunnableWithParams.run(mParam);
		}
	}
}
