/*
 * A client for a JSON REST endpoint: it serializes a query object, sends it, and turns the reply
 * into DTOs of one class. The endpoint URL is read from a provider on every request, which lets
 * getSub build child endpoints by appending a path segment. Requests run through
 * queryJsonDataWithRetry, which repeats queryJsonData. queryJsonData opens the connection and
 * returns the body, or throws IOExceptionWithRespose for any status other than 200. With POST the
 * query goes in the body; with GET it is appended to the URL.
 */
using System;
using java.io;
using java.lang;
using java.util;
using javax.microedition.io;
using shared.valderen.crypt;
using shared.valderen.io;
using shared.valderen.json;
using shared.valderen.license;
using shared.valderen.util;
using FileIo = pelvabex.io.FileIo;
using JSONArray = org.json.JSONArray;
using JSONObject = org.json.JSONObject;
using JsonSerializer = valderen.json.JsonSerializer;

namespace shared.valderen.web {
	public class RestEndPoint<DtoType> : java.lang.ObjectJava where DtoType : class {
		/// <summary>
		/// Resolved anew for every request, so the provider may return a different URL each time.
		/// </summary>
		public IFunction0<string> mEndPointUrl;
		public JsonSerializer mSerializer;
		public Class mDtoClass;
		/// <summary>
		/// Total attempts, not extra retries: 2 means one retry.
		/// </summary>
		public int mRetry;
		/// <summary>
		/// Time since the first attempt after which a failure is rethrown instead of retried; a
		/// value of zero or less disables the limit.
		/// </summary>
		public int mMaxDurationMs;
		public string mMethod;
		void initMembers() {
			mSerializer = new JsonSerializer();
			mRetry = 2;
			mMaxDurationMs = 5000;
			mMethod = "POST";
		}
		public RestEndPoint(IFunction0<string> endpointUrl, Class dtoClass, bool post) {
			initMembers();
			this.mEndPointUrl = endpointUrl;
			this.mDtoClass = dtoClass;
			this.mMethod = post ? "POST" : "GET";
		}
		public RestEndPoint(string endpointUrl, Class dtoClass, bool post) {
			initMembers();
			this.mEndPointUrl = new RestEndPoint<DtoType>.FixedUrl(endpointUrl);
			this.mDtoClass = dtoClass;
			this.mMethod = post ? "POST" : "GET";
		}
		public RestEndPoint(IFunction0<string> provider, Class dtoClass) : this(provider, dtoClass, true) {
		}
		
		public class FixedUrl : IFunction0<string> {
			string endpointUrl;
			public FixedUrl(string endpointUrl) {
				this.endpointUrl = endpointUrl;
			}
			public virtual string getValue() {
				return endpointUrl;
			}
		}
		public RestEndPoint(string endpointUrl, Class dtoClass) : this(endpointUrl, dtoClass, true) {
		}
		/// <summary>
		/// The child keeps this endpoint's method. It wraps this endpoint's URL provider together
		/// with "/" + sub in an AppenderFunction.
		/// </summary>
		public virtual RestEndPoint<T> getSub<T>(string sub, Class resultType) where T : class {
			return new RestEndPoint<T>(new AppenderFunction(mEndPointUrl, "/" + sub), resultType, StringEx.equalsIgnoreCase("post", mMethod));
		}
		public virtual RestEndPoint<object> getSubObject(string sub) {
			return getSub<object>(sub, (Class)typeof(object));
		}
		/// <summary>
		/// Expects a JSON array in reply and converts each element to mDtoClass, keeping their
		/// order. It always serializes the query as JSON, even when the query is a
		/// ConvertibleToString.
		/// </summary>
		public virtual VectorNS<DtoType> getCollection<TQuery>(TQuery query) where TQuery : class {
			LicensedContentProviderHolder.requestApplyLicensedContents(query);
			string queryAsString = mSerializer.toJson(query, System.ObjectEx.getClass(query)).ToString();
			VectorNS<DtoType> vector = new VectorNS<DtoType>();
			string jsonData = queryJsonDataWithRetry(queryAsString, mMethod, mRetry, mMaxDurationMs);
			JSONArray jsonObject = new JSONArray(jsonData);
			int cnt = jsonObject.Length();
			for (int i = 0; i < cnt; i++) {
				JSONObject j = jsonObject.getJSONObject(i);
				DtoType dto = (DtoType)mSerializer.toObject(j, mDtoClass);
				vector.addElement(dto);
			}
			return vector;
		}
		public virtual DtoType getSingle<TQuery>(TQuery query) where TQuery : class {
			return (DtoType)mSerializer.toObject(getSingleJson(query), mDtoClass);
		}
		public virtual JSONObject getSingleJsonSub<TQuery>(TQuery query) where TQuery : class {
			return new JSONObject(queryJsonDataWithRetry(queryToString(query), mMethod, mRetry, mMaxDurationMs));
		}
		public virtual JSONObject getSingleJson<TQuery>(TQuery query) where TQuery : class {
			return new JSONObject(queryJsonDataWithRetry(queryToString(query), mMethod, mRetry, mMaxDurationMs));
		}
		/// <summary>
		/// The whole body must be a plain integer such as "42"; anything else makes Long.valueOf
		/// throw.
		/// </summary>
		public virtual long getNumeric<TQuery>(TQuery query) where TQuery : class {
			return LongEx.longValue(Long.valueOf(queryJsonDataWithRetry(queryToString(query), mMethod, mRetry, mMaxDurationMs)));
		}
		/// <summary>
		/// Makes up to retry attempts and returns the first successful body. After a failure it
		/// rethrows at once if more than maxDuration ms have passed since the first attempt; with
		/// retry 2 and 5000 ms, a first attempt that fails after 6 s is not repeated. Once all
		/// attempts fail, the last exception is thrown. With retry 0 nothing is tried and a generic
		/// exception is thrown.
		/// </summary>
		public virtual string queryJsonDataWithRetry(string data, string method, int retry, int maxDuration) {
			System.Exception lastEx = null;
			// The start time is taken once and not reset between attempts, so the limit covers the
			// whole sequence.
			long last = SystemJava.currentTimeMillis();
			int i;
			for (i = 0; i < retry; i++) {
				try {
					return queryJsonData(data, method);
				} catch (System.Exception e) {
					lastEx = e;
					if (i >= retry) {
						throw e;
					}
					long duration = SystemJava.currentTimeMillis() - last;
					if (maxDuration > 0 && duration > maxDuration) {
						throw e;
					}
				}
			}
			if (lastEx != null) {
				throw lastEx;
			} else {
				throw new System.Exception("Post failed!");
			}
		}
		/// <summary>
		/// Opens one connection per call. The finally block closes the output stream and the
		/// connection, ignoring close errors so they never replace the result or the original
		/// exception.
		/// </summary>
		public virtual string queryJsonData(string data, string method) {
			HttpConnection conn = null;
			OutputStream out_Renamed = null;
			DataInputStream in_Renamed = null;
			string url = mEndPointUrl.getValue();
			try {
				// For methods other than POST, the query text is appended directly to the URL, so
				// it must already carry its own "?" as UrlParameterDto.getString provides.
				conn = (HttpConnection)Connector.open((data != null && method != "POST") ? url + data : url, Connector.READ_WRITE, true);
				conn.setRequestMethod(method);
				conn.setRequestProperty("Content-Type", "application/json");
				// A body is written only for methods other than GET, and only when the data is
				// non-empty; it is encoded as UTF-8.
				if (method != "GET" && data != null && StringEx.Length(data) > 0) {
					out_Renamed = conn.openOutputStream();
					out_Renamed.write(StringEx.getBytes(data, "UTF-8"));
				}
				int responseCode = conn.getResponseCode();
				if (responseCode != 200) {
					// The error body is read without throwing, so the status-code exception is the
					// one that reaches the caller; an unreadable body becomes an empty response.
					throw new IOExceptionWithRespose("HTTP response code: " + responseCode, getResponseDataAsStringNoThrow(conn));
				}
				return getResponseDataAsString(conn);
			} finally {
				try {
					if (out_Renamed != null) {
						out_Renamed.close();
					}
				} catch (System.Exception) {
				}
				try {
					if (in_Renamed != null) {
						in_Renamed.close();
					}
				} catch (System.Exception) {
				}
				try {
					if (conn != null) {
						conn.close();
					}
				} catch (System.Exception) {
				}
			}
		}
		public static string getResponseDataAsString(HttpConnection c) {
			DataInputStream dis = c.openDataInputStream();
			ByteArrayOutputStream bout = new ByteArrayOutputStream();
			// Reads the whole body into memory before decoding it as UTF-8.
			FileIo.copyStreamContent(dis, bout);
			return StringJava.createString(bout.toByteArray(), "UTF-8");
		}
		public static string getResponseDataAsStringNoThrow(HttpConnection c) {
			try {
				return getResponseDataAsString(c);
			} catch (System.Exception) {
				return "";
			}
		}
		/// <summary>
		/// A null query adds nothing. A ConvertibleToString such as StringDto or UrlParameterDto
		/// supplies its own text. Any other object is first passed to the licensed-content holder
		/// and then serialized to JSON.
		/// </summary>
		public virtual string queryToString<TQuery>(TQuery query) where TQuery : class {
			if (query == null) {
				return "";
			} else if (query is ConvertibleToString) {
				return ((ConvertibleToString)query).getString();
			}
			LicensedContentProviderHolder.requestApplyLicensedContents(query);
			return mSerializer.toJson(query, System.ObjectEx.getClass(query)).ToString();
		}
	}
}
