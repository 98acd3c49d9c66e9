using System;

namespace valderen {
namespace web {
namespace dto {
/// <summary>
/// Data carrier for a license-info search that holds user tokens, short group ids, or both. Each
/// one-argument constructor fills one array and leaves the other null. The getters and setters hand
/// out and store the arrays themselves, without copying them.
/// </summary>
public class WebLicenseInfoSearchDto : java.lang.ObjectJava {

	public String[] userTokens;
	public long[] groupIdsShort;

	public WebLicenseInfoSearchDto(long[] groupIdsShort) {
		this.groupIdsShort = groupIdsShort;
	}

	public WebLicenseInfoSearchDto(String[] userTokens) {
		this.userTokens = userTokens;
	}

	public WebLicenseInfoSearchDto() {
	}

	public virtual String[] getUserTokens() {
		return userTokens;
	}

	public virtual void setUserTokens(String[] userTokens) {
		this.userTokens = userTokens;
	}

	public virtual long[] getGroupIdsShort() {
		return groupIdsShort;
	}

	public virtual void setGroupIdsShort(long[] groupIdsShort) {
		this.groupIdsShort = groupIdsShort;
	}
}

}
}
}
