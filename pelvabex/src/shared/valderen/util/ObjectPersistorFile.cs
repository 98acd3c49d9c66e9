/*
 * Stores one object as JSON in the file named by mFile and reads it back. Save has JsonSerializer
 * turn the object into a JSON object, renders it as indented text and writes it through a FileIo
 * subclass. Load runs a reading FileIo subclass that parses the file into a JSONObject, then has
 * the serializer convert that to the requested type. The FileIo subclasses get their data through
 * constructor fields, and the reading ones pass the parsed object back through a shared
 * one-element array. Load and Save both lock on the instance, so calls on one instance do not
 * overlap.
 */
using System;
using java.lang;
using shared.valderen.io;
using FileIo = pelvabex.io.FileIo;
using JSONObject = org.json.JSONObject;
using JSONTokener = org.json.JSONTokener;
using JsonSerializer = valderen.json.JsonSerializer;
using
shared.valderen.json;

namespace shared.valderen.util
{
	/**
	 * <link>ObjectPersistorFile</link>: Serializes an object as JSON into a file and loads it back.
	 */
	public class ObjectPersistorFile : ObjectJava {
		/// <summary>
		/// Path handed to every FileIo that Load and Save create; it is set once in the
		/// constructor.
		/// </summary>
		public string mFile;
		/// <summary>
		/// A single serializer instance, used only under the instance lock.
		/// </summary>
		public JsonSerializer mSerializer;

	  private void initMembers() {
			mSerializer = new JsonSerializer();
		}
	  
	  public ObjectPersistorFile(string file) {
			initMembers();
			mFile = file;
		}

		/// <summary>
		/// Returns null when the file yields no JSON object; parse errors come from FileIo or
		/// JSONTokener.
		/// </summary>
		public virtual object Load(java.lang.Class type) {
			lock (this) {
				// A one-element array, so the FileIo subclass can hand back the parsed object.
				JSONObject[] jsonObj = new JSONObject[1];
				new JsonReadFileIo(mFile, jsonObj).process();
				// The slot stays null if process returned without running the override. In that
				// case the method falls through to the null return below instead of throwing.
				if (jsonObj[0] != null) {
					return mSerializer.toObject(jsonObj[0], type);
				}
			}
			return null;
		}
		
		/// <summary>
		/// Each constructor passes its leading arguments to the matching FileIo constructor and
		/// keeps the caller's array, whose slot 0 receives the result.
		/// </summary>
		public class JsonReadFileIo : FileIo {
			private JSONObject[] jsonObj;
		
			public JsonReadFileIo(string p0, JSONObject[] jsonObj) : base(p0) {
				this.jsonObj = jsonObj;
			}
		
			public JsonReadFileIo(string p0, int p1, JSONObject[] jsonObj) : base(p0, p1) {
				this.jsonObj = jsonObj;
			}
		
			public JsonReadFileIo(string p0, int p1, int p2, JSONObject[] jsonObj) : base(p0, p1, p2) {
				this.jsonObj = jsonObj;
			}
		
			public JsonReadFileIo(string p0, int p1, object p2, JSONObject[] jsonObj) : base(p0, p1, p2) {
				this.jsonObj = jsonObj;
			}
		
			/// <summary>
			/// Parses the whole stream as one JSON object; os and context are not used. Input that
			/// is not a JSON object makes JSONObject throw.
			/// </summary>
			public override void process(java.io.InputStream istream, java.io.OutputStream os, object context) {
				jsonObj[0] = new JSONObject(new JSONTokener(istream));
			}
		}

		/// <summary>
		/// Reads exactly as JsonReadFileIo does.
		/// </summary>
		public class JsonReadFileIo2 : FileIo {
			private JSONObject[] jsonObj;
		
			public JsonReadFileIo2(string p0, JSONObject[] jsonObj) : base(p0) {
				this.jsonObj = jsonObj;
			}
		
			public JsonReadFileIo2(string p0, int p1, JSONObject[] jsonObj) : base(p0, p1) {
				this.jsonObj = jsonObj;
			}
		
			public JsonReadFileIo2(string p0, int p1, int p2, JSONObject[] jsonObj) : base(p0, p1, p2) {
				this.jsonObj = jsonObj;
			}
		
			public JsonReadFileIo2(string p0, int p1, object p2, JSONObject[] jsonObj) : base(p0, p1, p2) {
				this.jsonObj = jsonObj;
			}
		
			public override void process(java.io.InputStream istream, java.io.OutputStream os, object context) {
				jsonObj[0] = new JSONObject(new JSONTokener(istream));
			}
		}

		public virtual void Save(object obj) {
			Save(obj, null);
		}
		
		public virtual void Save(object obj, java.lang.Class type) {
			lock (this) {
				// Writes pretty-printed JSON with an indent of 3. The 3 passed to FileIo selects
				// its mode, which is defined by FileIo.
				string jsonStr = mSerializer.toJson(obj, type).ToString(3);
				new JsonWriteFileIo(mFile, 3, jsonStr).process();
			}
		}

		/// <summary>
		/// Holds the finished JSON text, so the serializing is done before the FileIo runs and only
		/// the byte write happens inside it.
		/// </summary>
		public class JsonWriteFileIo : FileIo {
			private string jsonStr;
		
			public JsonWriteFileIo(string p0, string jsonStr) : base(p0) {
				this.jsonStr = jsonStr;
			}
		
			public JsonWriteFileIo(string p0, int p1, string jsonStr) : base(p0, p1) {
				this.jsonStr = jsonStr;
			}
		
			public JsonWriteFileIo(string p0, int p1, int p2, string jsonStr) : base(p0, p1, p2) {
				this.jsonStr = jsonStr;
			}
		
			public JsonWriteFileIo(string p0, int p1, object p2, string jsonStr) : base(p0, p1, p2) {
				this.jsonStr = jsonStr;
			}
		
			public override void process(java.io.InputStream istream, java.io.OutputStream os, object context) {
				// UTF-8, as Load's JSONTokener reads it.
				os.write(StringEx.getBytes(jsonStr, "UTF-8"));
			}
		}
		
		/// <summary>
		/// Writes the same UTF-8 bytes as JsonWriteFileIo.
		/// </summary>
		public class JsonWriteFileIo2 : FileIo {
			private string jsonStr;
		
			public JsonWriteFileIo2(string p0, string jsonStr) : base(p0) {
				this.jsonStr = jsonStr;
			}
		
			public JsonWriteFileIo2(string p0, int p1, string jsonStr) : base(p0, p1) {
				this.jsonStr = jsonStr;
			}
		
			public JsonWriteFileIo2(string p0, int p1, int p2, string jsonStr) : base(p0, p1, p2) {
				this.jsonStr = jsonStr;
			}
		
			public JsonWriteFileIo2(string p0, int p1, object p2, string jsonStr) : base(p0, p1, p2) {
				this.jsonStr = jsonStr;
			}
		
			public override void process(java.io.InputStream istream, java.io.OutputStream os, object context) {
				os.write(StringEx.getBytes(jsonStr, "UTF-8"));
			}
		}
	}
}
