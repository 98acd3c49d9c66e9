/*
 * Search request for license info, keyed either by user tokens or by short group ids. Each
 * constructor sets one array and leaves the other null, and the empty constructor leaves both
 * null.
 */
using java.lang;
namespace shared.valderen.web.dto
{
	public class WebLicenseInfoSearchDto : ObjectJava
	{
		public string[] userTokens;
		public long[] groupIdsShort;

		public WebLicenseInfoSearchDto(long[] groupIdsShort)
		{
			this.groupIdsShort = groupIdsShort;
		}

		public WebLicenseInfoSearchDto(string[] userTokens)
		{
			this.userTokens = userTokens;
		}

		public WebLicenseInfoSearchDto()
		{
			// need it for reflection
		}

		public virtual string[] getUserTokens()
		{
			return userTokens;
		}

		public virtual void setUserTokens(string[] userTokens)
		{
			this.userTokens = userTokens;
		}

		public virtual long[] getGroupIdsShort()
		{
			return groupIdsShort;
		}

		public virtual void setGroupIdsShort(long[] groupIdsShort)
		{
			this.groupIdsShort = groupIdsShort;
		}
	}
}
