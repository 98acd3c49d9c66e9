/*
 * A plain data holder for a server error body: each of the five public fields has a getter and
 * setter that read or write it directly, with no checks, so null strings and zero numbers are kept
 * as given.
 */
using java.lang;

namespace shared.valderen.web
{
	/// <summary>
	/// Holds the fields of an error body returned by a server: status, timestamp, error, message
	/// and path.
	/// </summary>
	public class ExceptionDto : java.lang.ObjectJava
	{
		/// <summary>
		/// Until set, status and timestamp are zero and the strings are null; nothing here ties
		/// status to error or message.
		/// </summary>
		public int status;

		public long timestamp;

		public string error;

		public string message;

		public string path;

		public virtual int getStatus()
		{
			return this.status;
		}

		public virtual void setStatus(int status)
		{
			this.status = status;
		}

		public virtual long getTimestamp()
		{
			return this.timestamp;
		}

		public virtual void setTimestamp(long timestamp)
		{
			this.timestamp = timestamp;
		}

		public virtual string getError()
		{
			return this.error;
		}

		public virtual void setError(string error)
		{
			this.error = error;
		}

		public virtual string getMessage()
		{
			return this.message;
		}

		public virtual void setMessage(string message)
		{
			this.message = message;
		}

		public virtual string getPath()
		{
			return this.path;
		}

		public virtual void setPath(string path)
		{
			this.path = path;
		}
	}
}
