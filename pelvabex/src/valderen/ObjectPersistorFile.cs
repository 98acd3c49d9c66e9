/*
 * Persists one object as a JSON file. Save turns the object into JSON through JsonSerializer and
 * writes the text, indented by 3, using JsonWriteFileIo. Load parses the file into a JSONObject
 * using JsonReadFileIo and converts it to the requested type. Both methods lock on the instance,
 * so a load and a save on the same persistor do not interleave. The reader returns its result
 * through a one-element array that the caller allocates and then checks.
 */
using System;
using valderen.json;
using pelvabex.io;

namespace valderen {
namespace util {


public class ObjectPersistorFile : java.lang.ObjectJava {

	public String mFile;
	public JsonSerializer mSerializer;

	private void initMembers() {
		mSerializer = new JsonSerializer();
	}

	public ObjectPersistorFile(String file) {
		initMembers();
		mFile = file;
	}

	public virtual object Load(java.lang.Class type) {
		lock(this){
						// Stays null when the reader produces no object, and Load then returns
						// null.
						JSONObject[] jsonObj = new JSONObject[1];
						new JsonReadFileIo ( mFile,jsonObj ).process();
						if (jsonObj[0] != null) {
							return mSerializer.toObject(jsonObj[0], type);
						}

			return null;
		}
	}

	public virtual void Save(object obj) {
		Save(obj, null);
	}

	public virtual void Save(object obj, java.lang.Class type) {
		lock(this){
				// The 3 sets the indentation of the pretty-printed JSON.
				string jsonStr = mSerializer.toJson(obj, type).ToString(3);
		
				new JsonWriteFileIo ( mFile,3,jsonStr ).process();
		}
	}

    /// <summary>
    /// Reads the whole file as one JSON object into slot 0 of the caller's array; the four
    /// constructors differ only in the arguments passed to FileIo.
    /// </summary>
    public class JsonReadFileIo : FileIo
    {
        private JSONObject[] jsonObj;

        public JsonReadFileIo(string p0,JSONObject[] jsonObj) : base(p0)
        {            
			this.jsonObj = jsonObj;
        }

        public JsonReadFileIo(string p0, int p1,JSONObject[] jsonObj) : base(p0, p1)
        {            
			this.jsonObj = jsonObj;
        }

        public JsonReadFileIo(string p0, int p1, int p2,JSONObject[] jsonObj) : base(p0, p1, p2)
        {            
			this.jsonObj = jsonObj;
        }

        public JsonReadFileIo(string p0, int p1, Object context,JSONObject[] jsonObj) : base(p0, p1, context)
        {            
			this.jsonObj = jsonObj;
        }

        public override void process(java.io.InputStream istream, java.io.OutputStream os, object context)
        {
			// Parses the input stream as one JSON object and ignores the output stream.
			jsonObj[0] = new JSONObject(new JSONTokener(istream));
        }
    }

    /// <summary>
    /// Same code and behavior as JsonReadFileIo.
    /// </summary>
    public class JsonReadFileIo2 : FileIo
    {
        private JSONObject[] jsonObj;

        public JsonReadFileIo2(string p0,JSONObject[] jsonObj) : base(p0)
        {            
			this.jsonObj = jsonObj;
        }

        public JsonReadFileIo2(string p0, int p1,JSONObject[] jsonObj) : base(p0, p1)
        {            
			this.jsonObj = jsonObj;
        }

        public JsonReadFileIo2(string p0, int p1, int p2,JSONObject[] jsonObj) : base(p0, p1, p2)
        {            
			this.jsonObj = jsonObj;
        }

        public JsonReadFileIo2(string p0, int p1, Object context,JSONObject[] jsonObj) : base(p0, p1, context)
        {            
			this.jsonObj = jsonObj;
        }

        public override void process(java.io.InputStream istream, java.io.OutputStream os, object context)
        {
			jsonObj[0] = new JSONObject(new JSONTokener(istream));
        }
    }
              
    /// <summary>
    /// Writes the prepared JSON text as the file's whole content.
    /// </summary>
    public class JsonWriteFileIo : FileIo
    {
        private string jsonStr;

        public JsonWriteFileIo(string p0,string jsonStr) : base(p0)
        {            
			this.jsonStr = jsonStr;
        }

        public JsonWriteFileIo(string p0, int p1,string jsonStr) : base(p0, p1)
        {            
			this.jsonStr = jsonStr;
        }

        public JsonWriteFileIo(string p0, int p1, int p2,string jsonStr) : base(p0, p1, p2)
        {            
			this.jsonStr = jsonStr;
        }

        public JsonWriteFileIo(string p0, int p1, Object context,string jsonStr) : base(p0, p1, context)
        {            
			this.jsonStr = jsonStr;
        }

        public override void process(java.io.InputStream istream, java.io.OutputStream os, object context)
        {
			os.write(System.StringEx.getBytes(jsonStr));
        }
    }
                  
    /// <summary>
    /// Same code and behavior as JsonWriteFileIo.
    /// </summary>
    public class JsonWriteFileIo2 : FileIo
    {
        private string jsonStr;

        public JsonWriteFileIo2(string p0,string jsonStr) : base(p0)
        {            
			this.jsonStr = jsonStr;
        }

        public JsonWriteFileIo2(string p0, int p1,string jsonStr) : base(p0, p1)
        {            
			this.jsonStr = jsonStr;
        }

        public JsonWriteFileIo2(string p0, int p1, int p2,string jsonStr) : base(p0, p1, p2)
        {            
			this.jsonStr = jsonStr;
        }

        public JsonWriteFileIo2(string p0, int p1, Object context,string jsonStr) : base(p0, p1, context)
        {            
			this.jsonStr = jsonStr;
        }

        public override void process(java.io.InputStream istream, java.io.OutputStream os, object context)
        {
			os.write(System.StringEx.getBytes(jsonStr));
        }
    }
    
}

}
}
