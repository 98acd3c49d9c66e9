/*
 * Data holder that pairs user tokens with group ids. The no-argument constructor and the setters
 * let it be filled field by field.
 */
using java.lang;

namespace shared.valderen.web.dto {
	public class ConnectToUsertokenDto : java.lang.ObjectJava {
		public string[] userTokens;
		public long[] groupIdsShort;
		public ConnectToUsertokenDto(string[] userTokens, long[] groupIdsShort) {
			this.userTokens = userTokens;
			this.groupIdsShort = groupIdsShort;
		}
		public ConnectToUsertokenDto() {
		}
		public virtual string[] getUserTokens() {
			return userTokens;
		}
		public virtual void setUserTokens(string[] userTokens) {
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
