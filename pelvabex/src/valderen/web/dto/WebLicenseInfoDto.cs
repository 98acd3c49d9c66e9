/*
 * Data holder for one license group's binding state: short group id, maximum and current bind
 * counts, maximum bind duration, first and last bind timestamps, a content id and user tokens,
 * each with a getter and setter. The parameterless constructor leaves numbers at 0 and references
 * at null. userTokens is stored as passed, so later changes to the caller's array show up here.
 */
namespace valderen.web.dto {

	using java;

	public class WebLicenseInfoDto : java.lang.ObjectJava {
		public long groupIdShort;
		public long maxBindCount;
		public long curBindCount;
		public long maxBindDuration;
		public long firstBindTimeStamp;
		public long lastBindTimeStamp;
		public string contentId;
		public string[] userTokens;

		/// <summary>
		/// Takes the two counts as int and widens them to the long fields. Unlike setMaxBindCount
		/// and setCurBindCount, it can't set a count beyond int range.
		/// </summary>
		public WebLicenseInfoDto( long groupIdShort, int maxBindCount, int curBindCount, long maxBindDuration, long firstBindTimeStamp, long lastBindTimeStamp, string contentId, string[] userTokens) {
			this.groupIdShort = groupIdShort;
			this.maxBindCount = maxBindCount;
			this.curBindCount = curBindCount;
			this.maxBindDuration = maxBindDuration;
			this.firstBindTimeStamp = firstBindTimeStamp;
			this.lastBindTimeStamp = lastBindTimeStamp;
			this.contentId = contentId;
			this.userTokens = userTokens; }

		public WebLicenseInfoDto() {
			
		}

		public virtual string getContentId() {
			return contentId; }

		public virtual void setContentId( string contentId ) {
			this.contentId = contentId; }

		public virtual long getGroupIdShort() {
			return groupIdShort; }

		public virtual void setGroupIdShort( long groupIdShort ) {
			this.groupIdShort = groupIdShort; }

		public virtual long getMaxBindCount() {
			return maxBindCount; }

		public virtual void setMaxBindCount( long maxBindCount ) {
			this.maxBindCount = maxBindCount; }

		public virtual long getCurBindCount() {
			return curBindCount; }

		public virtual void setCurBindCount( long curBindCount ) {
			this.curBindCount = curBindCount; }

		public virtual long getMaxBindDuration() {
			return maxBindDuration; }

		public virtual void setMaxBindDuration( long maxBindDuration ) {
			this.maxBindDuration = maxBindDuration; }

		public virtual long getFirstBindTimeStamp() {
			return firstBindTimeStamp; }

		public virtual void setFirstBindTimeStamp( long firstBindTimeStamp ) {
			this.firstBindTimeStamp = firstBindTimeStamp; }

		public virtual long getLastBindTimeStamp() {
			return lastBindTimeStamp; }

		public virtual void setLastBindTimeStamp( long lastBindTimeStamp ) {
			this.lastBindTimeStamp = lastBindTimeStamp; }

		public virtual string[] getUserTokens() {
			return userTokens; }

		public virtual void setUserTokens( string[] userTokens ) {
			this.userTokens = userTokens; }
	}
}
