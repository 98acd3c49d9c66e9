/*
 * Cycles through a string array, returning one entry per call and wrapping back to the start.
 */
namespace pelvabex.gui
{
	public class CharacterAnimation : java.lang.ObjectJava
	{
		public string[] mCharacters;
		public int mPos;

		private void initMembers()
		{
			mCharacters = null;
			mPos = -1;
		}

		public CharacterAnimation(string[] anim_chars)
		{
			initMembers();
			mCharacters = anim_chars;
		}

		public virtual string getNextChar()
		{
			if (mCharacters == null || mCharacters.Length == 0)
			{
				return "";
			}
			// mPos starts at -1, so with three strings successive calls return indexes 0, 1, 2, 0.
			mPos = (mPos + 1) % mCharacters.Length;
			return mCharacters[mPos];
		}
	}
}
