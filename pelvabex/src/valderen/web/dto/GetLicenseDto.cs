/*
 * Data holder for a license request: a device id, short group ids, an info string and an iPhone
 * flag, each with a getter and setter. The group id array is stored as passed; it isn't copied.
 */
namespace valderen.web.dto {

	using java;

	public class GetLicenseDto : java.lang.ObjectJava {
		public long[] groupIdsShort;
		public string deviceId;
		public string info;
		public bool isIphone;

		public GetLicenseDto( string deviceId, long[] groupIdsShort, bool isIphone, string info) {
			this.deviceId = deviceId;
			this.groupIdsShort = groupIdsShort;
			this.isIphone = isIphone;
			this.info = info; }

		public GetLicenseDto() {
			
		}

		public virtual long[] getGroupIdsShort() {
			return groupIdsShort; }

		public virtual void setGroupIdShort( long[] groupIdsShort ) {
			this.groupIdsShort = groupIdsShort; }

		public virtual string getDeviceId() {
			return deviceId; }

		public virtual void setDeviceId( string deviceId ) {
			this.deviceId = deviceId; }

		public virtual string getInfo() {
			return info; }

		public virtual void setInfo( string info ) {
			this.info = info; }

		public virtual bool getIphone() {
			return isIphone; }

		public virtual void setIphone( bool isIphone ) {
			this.isIphone = isIphone; }

		/// <summary>
		/// Lists the device id, the iPhone flag and each group id followed by a space. info is left
		/// out, and a null array prints nothing after "Ids: ".
		/// </summary>
		public override string ToString() {
			java.lang.StringBuilder sb = new java.lang.StringBuilder();
			sb.append( "DeviceId: " ).append( getDeviceId() ).append( " " );
			sb.append( "IsIphone: " ).append( getIphone() ).append( " " );
			sb.append( "Ids: " );
			if( getGroupIdsShort() != null ) {
				foreach( long id in getGroupIdsShort() ) {
					sb.append( java.lang.StringJava.valueOf( id ) ).append( " " ); } }
			return sb.ToString(); }
	}
}
