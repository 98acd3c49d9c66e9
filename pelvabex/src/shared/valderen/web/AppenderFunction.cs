using shared.valderen.util;

namespace shared.valderen.web
{
	/// <summary>
	/// A text made of another function's text with a fixed end appended, read anew each time (an
	/// endpoint's address and a sub path).
	/// </summary>
	public class AppenderFunction : java.lang.ObjectJava, IFunction0<string>
	{
		public IFunction0<string> mBase;
		public string mAppended;

		public AppenderFunction(IFunction0<string> baseFunction, string appended)
		{
			mBase = baseFunction;
			mAppended = appended;
		}

		public virtual string getValue()
		{
			return mBase.getValue() + mAppended;
		}
	}
}
