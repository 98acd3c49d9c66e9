/*
 * Plain data holder for one license record. It stores the short group id, bind limits and current
 * count, bind duration, first and last bind timestamps, content id, user tokens and a device id
 * history string. There is a full constructor and an empty one, with get/set pairs for most
 * fields.
 */
using java.lang;
namespace shared.valderen.web.dto
{
	public class WebLicenseInfoDto : ObjectJava
	{
		public long groupIdShort;
		public long maxBindCount;
		public long curBindCount;
		public long maxBindDuration;
		public long firstBindTimeStamp;
		public long lastBindTimeStamp;
		public string contentId;
		public string[] userTokens;
		public string deviceIdHistory;

		/// <summary>
		/// maxBindCount and curBindCount arrive as int and widen to long fields, so their setters
		/// accept a wider range than this constructor. The userTokens array is stored by reference,
		/// not copied.
		/// </summary>
		public WebLicenseInfoDto(long groupIdShort, int maxBindCount, int curBindCount, long maxBindDuration, long firstBindTimeStamp, long lastBindTimeStamp, string contentId, string[] userTokens, string deviceIdHistory)
		{
			this.groupIdShort = groupIdShort;
			this.maxBindCount = maxBindCount;
			this.curBindCount = curBindCount;
			this.maxBindDuration = maxBindDuration;
			this.firstBindTimeStamp = firstBindTimeStamp;
			this.lastBindTimeStamp = lastBindTimeStamp;
			this.contentId = contentId;
			this.userTokens = userTokens;
			this.deviceIdHistory = deviceIdHistory;
		}

		/// <summary>
		/// Numbers stay zero and references stay null until the setters are called.
		/// </summary>
		public WebLicenseInfoDto()
		{
			// need this for reflection
		}

		public virtual string getContentId()
		{
			return contentId;
		}

		public virtual void setContentId(string contentId)
		{
			this.contentId = contentId;
		}

		public virtual long getGroupIdShort()
		{
			return groupIdShort;
		}

		public virtual void setGroupIdShort(long groupIdShort)
		{
			this.groupIdShort = groupIdShort;
		}

		public virtual long getMaxBindCount()
		{
			return maxBindCount;
		}

		public virtual void setMaxBindCount(long maxBindCount)
		{
			this.maxBindCount = maxBindCount;
		}

		public virtual long getCurBindCount()
		{
			return curBindCount;
		}

		public virtual void setCurBindCount(long curBindCount)
		{
			this.curBindCount = curBindCount;
		}

		public virtual long getMaxBindDuration()
		{
			return maxBindDuration;
		}

		public virtual void setMaxBindDuration(long maxBindDuration)
		{
			this.maxBindDuration = maxBindDuration;
		}

		public virtual long getFirstBindTimeStamp()
		{
			return firstBindTimeStamp;
		}

		public virtual void setFirstBindTimeStamp(long firstBindTimeStamp)
		{
			this.firstBindTimeStamp = firstBindTimeStamp;
		}

		public virtual long getLastBindTimeStamp()
		{
			return lastBindTimeStamp;
		}

		public virtual void setLastBindTimeStamp(long lastBindTimeStamp)
		{
			this.lastBindTimeStamp = lastBindTimeStamp;
		}

		/// <summary>
		/// Returns the stored array itself, so a caller's changes to its elements show up in this
		/// object.
		/// </summary>
		public virtual string[] getUserTokens()
		{
			return userTokens;
		}

		/// <summary>
		/// Keeps the caller's array as given; a null value is stored unchanged.
		/// </summary>
		public virtual void setUserTokens(string[] userTokens)
		{
			this.userTokens = userTokens;
		}

	}
}
