/*
 * Fixed-capacity undo history over a ring buffer: a push beyond capacity overwrites the oldest
 * command, and pops return the newest first, then null.
 */
namespace pelvabex.util
{
	// /////////////////////////////////////////////////
	// / CommandStack
	// /////////////////////////////////////////////////
	public class CommandStack : java.lang.ObjectJava
	{
		public ICommand[] mCommands;
		public int mSize;
		public int mPos;
		public CommandStack(int maxLength)
		{
			mCommands = new ICommand[maxLength];
			reset();
		}
		public virtual void reset()
		{
			for (int i = 0; i < mCommands.Length; ++i)
			{
				mCommands[i] = null;
			}
			mSize = 0;
			mPos = -1;
		}
		public virtual void pushCommand(ICommand cmd)
		{
			// With capacity 3, pushing a, b, c, d leaves d in slot 0 and size 3, and pops then
			// give d, c, b, then null; maxLength must be at least 1 for the modulo.
			int p = (mPos + 1) % (mCommands.Length);
			mCommands[p] = cmd;
			mSize++;
			if (mSize > mCommands.Length)
			{
				mSize = mCommands.Length;
			}
			mPos = p;
		}
		public virtual ICommand popCommand()
		{
			if (mSize <= 0)
			{
				return null;
			}
			ICommand o = mCommands[mPos];
			--mPos;
			--mSize;
			if ((mPos < 0) && (mSize > 0))
			{
				mPos += mCommands.Length;
			}
			return o;
		}
	}
}
