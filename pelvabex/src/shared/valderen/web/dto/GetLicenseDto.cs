/*
 * Data holder with a device id, group ids, a flag read through getIphone and free-form info, plus
 * a ToString that lists them.
 */
using java.lang;

namespace shared.valderen.web.dto {
	public class GetLicenseDto : java.lang.ObjectJava {
		public long[] groupIdsShort;
		public string deviceId;
		public string info;
		public bool isIphone;
		public GetLicenseDto(string deviceId, long[] groupIdsShort, bool isIphone, string info) {
			this.deviceId = deviceId;
			this.groupIdsShort = groupIdsShort;
			this.isIphone = isIphone;
			this.info = info;
		}
		public GetLicenseDto() {
		}
		public virtual long[] getGroupIdsShort() {
			return groupIdsShort;
		}
		/// <summary>
		/// The only setter whose name differs from its getter: it is setGroupIdShort, without the
		/// "s".
		/// </summary>
		public virtual void setGroupIdShort(long[] groupIdsShort) {
			this.groupIdsShort = groupIdsShort;
		}
		public virtual string getDeviceId() {
			return deviceId;
		}
		public virtual void setDeviceId(string deviceId) {
			this.deviceId = deviceId;
		}
		public virtual string getInfo() {
			return info;
		}
		public virtual void setInfo(string info) {
			this.info = info;
		}
		public virtual bool getIphone() {
			return isIphone;
		}
		public virtual void setIphone(bool isIphone) {
			this.isIphone = isIphone;
		}
		/// <summary>
		/// Lists the device id, the flag and each group id followed by a space, as in "DeviceId: d1
		/// IsIphone: ... Ids: 5 7 ". info is not included, and the id array must be non-null.
		/// </summary>
		public override string ToString() {
			StringBuilder sb = new StringBuilder();
			sb.append("DeviceId: ").append(getDeviceId()).append(" ");
			sb.append("IsIphone: ").append(getIphone()).append(" ");
			sb.append("Ids: ");
			long[] ids = getGroupIdsShort();
			{
				foreach (long l in ids) {
					sb.append(StringJava.valueOf(l)).append(" ");
				}
			}
			return sb.ToString();
		}
	}
}
