/*
 * Data classes for exchanges with a license server, written to and read from XML. WebLicenseInfo
 * holds an array of records and looks them up by content type, either the first match or all
 * matches. Its ToString, like the one in WebLicenseInfoHistory, returns the instance serialized as
 * XML. LicenseServerRsp wraps a result string, error text and a typed value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;


namespace dradevex{


	public class KeyAndId
	{
		public long KeyId;
		public string Key;
	}

	public class StringAsXml
	{
		public string Data { get; set;}
	}

    public class WebLicenseInfo
    {
        public WebLicenseRecordInfo[] Records;


        /// <summary>
        /// Scans in array order and returns the first record whose ContentType equals the argument,
        /// or null if Records is null or nothing matches.
        /// </summary>
        public WebLicenseRecordInfo getRecordByContentType(string contentType)
        {
            if (Records == null)
                return null;

            foreach (WebLicenseRecordInfo r in this.Records)
            {
                if (r.ContentType == contentType)
                    return r;    
            }

            return null;
        }

        /// <summary>
        /// Returns an empty list, not null, when Records is null or nothing matches, so callers can
        /// loop over the result without a null check.
        /// </summary>
        public List<WebLicenseRecordInfo> getRecordsByContentType(string contentType)
        {
            List<WebLicenseRecordInfo> records = new List<WebLicenseRecordInfo>();

            if (Records == null)
                return records;

            foreach (WebLicenseRecordInfo r in this.Records)
            {
                if (r.ContentType == contentType)
                    records.Add(r);
            }


            return records;
        }


        public override string ToString()
        {
            var stringwriter = new StringWriter();
            // The serializer is built from the runtime type, so a derived class is written with
            // its own members.
            var serializer = new XmlSerializer(this.GetType());
            serializer.Serialize(stringwriter, this);
            return stringwriter.ToString();

        }
    }

    public class WebLicenseInfoHistory
    {
        public string History { get; set; }


        public override string ToString()
        {
            var stringwriter = new StringWriter();
            var serializer = new XmlSerializer(this.GetType());
            serializer.Serialize(stringwriter, this);
            return stringwriter.ToString();

        }
    }

    /// <summary>
    /// Fixes the root element name for every ValueType; XmlSerializer would otherwise name it after
    /// the closed generic type.
    /// </summary>
    [XmlRoot("LicenseServerRsp")]
    public class LicenseServerRsp<ValueType>
    {
        public string Result { get; set;}

        public string ErrorInfo{ get; set;}

        public ValueType Value{ get; set;}
    }

}
