using System;
using System.Globalization;
using java.util;
using javax.microedition.rms;
using javax.microedition.pim;
using shared.valderen.lang;
using shared.valderen.location;
using shared.valderen.microedition.lcdui.rms;
using shared.valderen.services;
using shared.valderen.util;
using platform.services;
using PropertyManagerMe = pelvabex.util.PropertyManagerMe;

namespace pelvabex.nms
{
	/// <summary>
	/// A navigation message: a text with the sender's or a chosen position, sent as SMS text
	/// (TYPE_TXT, through the NMS port; TYPE_SMS without it, so it reaches the inbox) or posted to a
	/// web address (TYPE_HTTP). A TYPE_TEMPLATE entry is a stored form to send again. Messages and
	/// templates are kept in the record store "nms".
	/// <para>
	/// The text form is "key=value" pairs separated by ';' with the message last: "lat=47.26;
	/// lon=11.39;alt=574;msg=Hello". Stored records add the type (t), name (n), address (a), date
	/// (d), viewed (v), help call (e) and the help call's answers (c). In values other than the
	/// message '%', ';' and '=' are written as %25, %3B and %3D.
	/// </para>
	/// </summary>
	public class NMS : java.lang.ObjectJava
	{
		public const short TYPE_TXT = 0x01;
		public const short TYPE_HTTP = 0x02;
		public const short TYPE_SMS = 0x04;
		public const short TYPE_TEMPLATE = 0x100;

		/// <summary>
		/// The choices of the type field, in the order of the bits set for them: text, web, SMS.
		/// </summary>
		public static string[] NMS_TYPES = { "NMS", "Web", "SMS" };

		public const string RECORD_STORE_NAME = "nms";
		public const string PROPERTY_USE_PIM = "nms use pim";
		public const string MSG = "msg=";

		/// <summary>
		/// The contacts are to be loaded (again) when the NMS list is shown next.
		/// </summary>
		public static bool mNewPimNms = true;
		public static Vector<object> mPimAdrList = null;

		public int mType;
		public string mName;
		public string mAddress;
		public string mMessage;
		public Coordinate mLocation;
		public string mDate = "";
		public bool mViewed;
		public bool mEmergency;
		public string[] mChoice;
		public int mRecordId = -1;

		public NMS(int type, string name, string address, string message, Coordinate location)
		{
			mType = type;
			mName = name;
			mAddress = address;
			mMessage = message;
			mLocation = location;
		}

		public virtual int getType() { return mType; }
		public virtual void setType(short type) { mType = type; }
		public virtual string getName() { return mName; }
		public virtual string getAddress() { return mAddress; }
		public virtual void setAddress(string address) { mAddress = address; }
		public virtual string getMessage() { return mMessage; }
		public virtual void setMessage(string message) { mMessage = message; }
		public virtual Coordinate getLocation() { return mLocation; }
		public virtual string getDate() { return mDate; }
		public virtual bool isEmergency() { return mEmergency; }
		public virtual void setEmergency(bool emergency) { mEmergency = emergency; }
		public virtual bool isViewed() { return mViewed; }

		public virtual bool isTXT() { return (mType & TYPE_TXT) != 0; }
		public virtual bool isHTTP() { return (mType & TYPE_HTTP) != 0; }
		public virtual bool isSMS() { return (mType & TYPE_SMS) != 0; }
		public virtual bool isTemplate() { return (mType & TYPE_TEMPLATE) != 0; }

		public virtual void setTXT(bool on) { setFlag(TYPE_TXT, on); }
		public virtual void setHTTP(bool on) { setFlag(TYPE_HTTP, on); }

		private void setFlag(int flag, bool on)
		{
			mType = on ? mType | flag : mType & ~flag;
		}

		/// <summary>
		/// Marks the entry read; a stored entry keeps the mark.
		/// </summary>
		public virtual void setViewed(bool viewed)
		{
			if (mViewed == viewed)
				return;
			mViewed = viewed;
			if (mRecordId != -1)
				save();
		}

		/// <summary>
		/// Sends through the NMS manager: the number of characters still free (negative when the
		/// text is too long and was not sent), or 0 for a web address.
		/// </summary>
		public virtual int send()
		{
			NmsManager manager = NmsManager.getInstance();
			if (manager == null)
				throw new WmException(StringTable.mError_0074, new string[0]);
			return manager.sendMessage(this);
		}

		/// <summary>
		/// The text form; withRecord adds the fields only the store keeps, withLocation the
		/// position (when it is valid).
		/// </summary>
		public virtual string ToString(bool withRecord, bool withLocation)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			if (withRecord)
			{
				append(sb, "t", "" + mType);
				append(sb, "n", mName);
				append(sb, "a", mAddress);
				append(sb, "d", mDate);
				append(sb, "v", mViewed ? "1" : "0");
				append(sb, "e", mEmergency ? "1" : "0");
				if (mChoice != null)
				{
					string[] choice = new string[mChoice.Length];
					for (int i = 0; i < choice.Length; i++)
						choice[i] = mChoice[i] == null ? "" : mChoice[i].Replace(",", " ");
					append(sb, "c", string.Join(",", choice));
				}
			}
			if (withLocation && mLocation != null && mLocation.isValid())
			{
				append(sb, "lat", format(mLocation.getLatitude()));
				append(sb, "lon", format(mLocation.getLongitude()));
				append(sb, "alt", "" + (int) mLocation.getAltitude());
			}
			sb.Append(MSG).Append(mMessage == null ? "" : mMessage);
			return sb.ToString();
		}

		public override string ToString()
		{
			return ToString(true, true);
		}

		/// <summary>
		/// Name/value pairs for the request headers of a web NMS: position (if any) and message,
		/// the message URL-encoded.
		/// </summary>
		public virtual string[] toHttp()
		{
			Vector<object> h = new Vector<object>();
			if (mLocation != null && mLocation.isValid())
			{
				h.addElement("lat"); h.addElement(format(mLocation.getLatitude()));
				h.addElement("lon"); h.addElement(format(mLocation.getLongitude()));
				h.addElement("alt"); h.addElement("" + (int) mLocation.getAltitude());
			}
			h.addElement("msg"); h.addElement(Uri.EscapeDataString(mMessage == null ? "" : mMessage));
			string[] headers = new string[h.size()];
			for (int i = 0; i < headers.Length; i++)
				headers[i] = (string) h.elementAt(i);
			return headers;
		}

		/// <summary>
		/// A received NMS from its text; null when the text is none (no "msg="). It is dated now and
		/// not yet viewed.
		/// </summary>
		public static NMS create(string text, string fromAddress)
		{
			NMS nms = parse(text);
			if (nms == null)
				return null;
			nms.mAddress = fromAddress;
			nms.mDate = DateTime.Now.ToString("dd_MM_yyyy_HH_mm", CultureInfo.InvariantCulture);
			nms.mViewed = false;
			return nms;
		}

		/// <summary>
		/// Reads the text form; fields it lacks keep their defaults (a plain text message).
		/// </summary>
		public static NMS parse(string text)
		{
			if (text == null)
				return null;
			int m = text.IndexOf(MSG, StringComparison.Ordinal);
			if (m < 0)
				return null;
			NMS nms = new NMS(TYPE_TXT, null, null, text.Substring(m + MSG.Length), null);
			string lat = null, lon = null, alt = null;
			foreach (string pair in text.Substring(0, m).Split(';'))
			{
				int eq = pair.IndexOf('=');
				if (eq <= 0)
					continue;
				string key = pair.Substring(0, eq).Trim();
				string value = unescape(pair.Substring(eq + 1));
				switch (key)
				{
					case "t": nms.mType = int.Parse(value, CultureInfo.InvariantCulture); break;
					case "n": nms.mName = value.Length > 0 ? value : null; break;
					case "a": nms.mAddress = value.Length > 0 ? value : null; break;
					case "d": nms.mDate = value; break;
					case "v": nms.mViewed = value == "1"; break;
					case "e": nms.mEmergency = value == "1"; break;
					case "c": nms.mChoice = value.Split(','); break;
					case "lat": lat = value; break;
					case "lon": lon = value; break;
					case "alt": alt = value; break;
				}
			}
			if (lat != null && lon != null)
			{
				float altitude = alt != null ? float.Parse(alt, CultureInfo.InvariantCulture) : 0;
				nms.mLocation = new Coordinate(double.Parse(lat, CultureInfo.InvariantCulture), double.Parse(lon, CultureInfo.InvariantCulture), altitude);
			}
			return nms;
		}

		private static void append(System.Text.StringBuilder sb, string key, string value)
		{
			sb.Append(key).Append('=').Append(escape(value == null ? "" : value)).Append(';');
		}

		private static string escape(string value)
		{
			return value.Replace("%", "%25").Replace(";", "%3B").Replace("=", "%3D");
		}

		private static string unescape(string value)
		{
			return value.Replace("%3D", "=").Replace("%3B", ";").Replace("%25", "%");
		}

		private static string format(double degrees)
		{
			return degrees.ToString("0.000000", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Stores the entry, as a new record or over its own; a new entry is dated now.
		/// </summary>
		public virtual void save()
		{
			if (mDate == null || mDate.Length == 0)
				mDate = DateTime.Now.ToString("dd_MM_yyyy_HH_mm", CultureInfo.InvariantCulture);
			RecordStore rs = RecordStore.openRecordStore(RECORD_STORE_NAME, true, RecordStoreMode.DEFAULT);
			try
			{
				byte[] b = System.Text.Encoding.UTF8.GetBytes(ToString(true, true));
				if (mRecordId != -1)
					rs.setRecord(mRecordId, b, 0, b.Length);
				else
					mRecordId = rs.addRecord(b, 0, b.Length);
			}
			catch (Exception e)
			{
				throw new WmException(StringTable.mError_0076, ExceptionEx.getMessage(e));
			}
			finally
			{
				rs.closeRecordStore();
			}
		}

		/// <summary>
		/// Removes the stored entry; an entry never stored is left alone.
		/// </summary>
		public virtual void delete()
		{
			if (mRecordId == -1)
				return;
			RecordStore rs = RecordStore.openRecordStore(RECORD_STORE_NAME, true, RecordStoreMode.DEFAULT);
			try
			{
				rs.deleteRecord(mRecordId);
				mRecordId = -1;
			}
			finally
			{
				rs.closeRecordStore();
			}
		}

		/// <summary>
		/// The stored entries having one of the type bits of type.
		/// </summary>
		public static NMS[] load(int type)
		{
			Vector<object> found = new Vector<object>();
			RecordStore rs = null;
			RecordEnumeration re = null;
			try
			{
				rs = RecordStore.openRecordStore(RECORD_STORE_NAME, true, RecordStoreMode.DEFAULT);
				re = rs.enumerateRecords(null, null, false);
				while (re.hasNextElement())
				{
					int id = re.nextRecordId();
					NMS nms = parse(System.Text.Encoding.UTF8.GetString(rs.getRecord(id)));
					if (nms != null && (nms.mType & type) != 0)
					{
						nms.mRecordId = id;
						found.addElement(nms);
					}
				}
			}
			catch (Exception e)
			{
				throw new WmException(StringTable.mError_0075, ExceptionEx.getMessage(e));
			}
			finally
			{
				if (re != null)
					re.destroy();
				if (rs != null)
					rs.closeRecordStore();
			}
			NMS[] list = new NMS[found.size()];
			for (int i = 0; i < list.Length; i++)
				list[i] = (NMS) found.elementAt(i);
			return list;
		}

		/// <summary>
		/// Whether the recipients may be picked from the contacts (setting "Eigene Kontakte
		/// verwenden").
		/// </summary>
		public static bool isUsedPIM()
		{
			PropertyManagerMe pm = PropertyManagerMe.getInstance();
			if (pm.getPropertyTypeInfo(PROPERTY_USE_PIM).mGroupId == PropertyTypeInfo.GRP_NO)
				pm.setPropertyTypeInfo(PROPERTY_USE_PIM, "false", new PropertyTypeInfo(PropertyTypeInfo.GRP_COM, PropertyTypeInfo.TYPE_BOOLEAN, PropertyTypeInfo.FLAG_NO_DELETE, StringTable.mPropUsePIM, StringTable.mPropUsePIMInfo));
			return pm.getPropertyBool(PROPERTY_USE_PIM);
		}

		public static bool hasPIMList()
		{
			return mPimAdrList != null;
		}

		/// <summary>
		/// Reads the contacts of the NMS service into addresses, one for each phone number and mail
		/// address of a contact; null where there is no service or contact list.
		/// </summary>
		public static Vector<object> loadPIMAdrList()
		{
			INmsService service = ServiceManager.me().getNmsService();
			if (service == null)
				return null;
			ContactList contacts = service.loadContactList();
			if (contacts == null)
				return null;
			Vector<object> list = new Vector<object>();
			try
			{
				Enumeration<object> items = contacts.items();
				while (items != null && items.hasMoreElements())
				{
					Contact c = items.nextElement() as Contact;
					if (c == null || c.countValues(ContactImpl.FORMATTED_NAME) == 0)
						continue;
					string name = c.getString(ContactImpl.FORMATTED_NAME, 0);
					foreach (int field in new int[] { ContactImpl.TEL, ContactImpl.EMAIL })
					{
						for (int i = 0; i < c.countValues(field); i++)
							list.addElement(new Adr(name, c.getString(field, i)));
					}
				}
			}
			finally
			{
				contacts.close();
			}
			mPimAdrList = list;
			return list;
		}

		/// <summary>
		/// A recipient: a name with a phone number, mail or web address.
		/// </summary>
		public class Adr : java.lang.ObjectJava
		{
			public string mName;
			public string mAdr;

			public Adr(string name, string adr)
			{
				mName = name;
				mAdr = adr;
			}

			/// <summary>
			/// A web address (http(s)://, www. or any "scheme://").
			/// </summary>
			public virtual bool isUrl()
			{
				if (mAdr == null)
					return false;
				string a = mAdr.Trim().ToLower();
				return a.StartsWith("www.") || a.IndexOf("://") != -1;
			}

			public override string ToString()
			{
				return mName + " (" + mAdr + ")";
			}
		}
	}
}
