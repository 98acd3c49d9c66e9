/*
 * Holds the cached images for one named point-of-interest icon, one holder per combination of
 * selected and disabled, each created empty in the constructor.
 */
namespace pelvabex.util
{
	public class CachedPoiIcon : java.lang.ObjectJava
	{
		public string mIconName;
		public CachedIcon mIcon;
		public CachedIcon mIconSelected;
		public CachedIcon mIconDisabled;
		public CachedIcon mIconSelectedDisabled;
		private void initMembers()
		{
			mIcon = new CachedIcon();
			mIconSelected = new CachedIcon();
			mIconDisabled = new CachedIcon();
			mIconSelectedDisabled = new CachedIcon();
		}
		public CachedPoiIcon(string iconName)
		{
			initMembers();
			mIconName = iconName;
		}
		public virtual CachedIcon getCachedPoiIcon(bool selected, bool disabled)
		{
			// The combined case is tested first, because the later single-flag branches would
			// otherwise catch it.
			if (selected && disabled)
			{
				return mIconSelectedDisabled;
			}
			else if (disabled)
			{
				return mIconDisabled;
			}
			else if (selected)
			{
				return mIconSelected;
			}
			else
			{
				return mIcon;
			}
		}
	}
}
