/*
 * Base class for objects described by a key/value property file, whose one shared property is
 * MapPath. The load overloads funnel down: a file name becomes bytes, bytes become a stream, the
 * stream is parsed into a MyHashtable, and load(full, properties, ...) reads the values. A
 * FileConnection load then replaces the map path with one built from the connection's own
 * location. getBytes writes the object back by serialising toProperties. Subclasses supply
 * getName, which array2hash uses as a lowercased key.
 */
using System;

using java.io;

using shared.valderen.util;
using shared.valderen.lang;
using valderen.platform;

using javax.microedition.io.file;

using Object = System.Object;

namespace pelvabex.util
{
	public abstract class LoadableObject : java.lang.ObjectJava
	{
		/// <summary>
		/// Initial capacity of the property table created when loading from a stream.
		/// </summary>
		public const int MAP_DESCRIPTOR_SIZE = 20;
		
		public const String MAP_PATH = "MapPath";
		
		public String mMapPath = null;

		public abstract String getName();

		public virtual String getMapPath()
		{
			return mMapPath;
		}

		public virtual void setMapPath(String path)
		{
			// Every path is normalised by the platform before it is stored, including those from
			// load and transferValues.
			path = Platform.Instance.correctPath(path);
			mMapPath = path;
		}
		
		public virtual void load(bool full, MyHashtable properties, String dbg_file_name)
		{
			try
			{
				String path = properties.getString(LoadableObject.MAP_PATH);
				if (path.Length > 0)
				{
					// A path read from the file only fills in an empty map path; an existing
					// non-empty one is kept.
					if (mMapPath == null || mMapPath.Length == 0)
					{
						setMapPath(path);
					}
				}
			}
			catch (java.lang.RuntimeException e)
			{
				// Runtime errors are rethrown as a plain Exception whose message includes the file
				// name.
				throw new System.Exception("LoadableObject(\"" + dbg_file_name + "\") " + e.Message);
			}
		}
		
		public virtual void transferValues(LoadableObject lo)
		{
			setMapPath(lo.mMapPath);
		}
		
		public virtual void load(bool full, InputStream dis, String dbg_file_name)
		{
			MyHashtable properties = new MyHashtable(MAP_DESCRIPTOR_SIZE);
			properties.load(dis);
			load(full, properties, dbg_file_name);
		}
		
		public virtual void load(bool full, FileConnection fc)
		{
			String file_url = (fc != null) ? fc.getURL() : null;
			
			if (fc == null)
			{
				// Error codes in order: null connection, file not found, null stream, and read
				// failure. The last one also wraps the null-stream exception thrown inside the
				// try.
				throw new WmException(StringTable.mError_0112);
			}
			if (!fc.exists())
			{
				throw new WmException(StringTable.mError_0113, file_url);
			}
			
			InputStream dis = null;
			try
			{
				dis = fc.openInputStream();
				if (dis == null)
				{
					throw new WmException(StringTable.mError_0114, file_url);
				}
				load(full, dis, file_url);
			} catch (System.Exception e)
			{
				throw new WmException(StringTable.mError_0115
						+ e.Message, file_url);
			}
			finally
			{
				if (dis != null)
					dis.close();
			}
			
			
			String new_map_path = (fc.getPath().IndexOf('.') >= 0 ? fc.getPath() : fc.getPath() + fc.getName());

			if (new_map_path.Length > 0 && new_map_path[0] == '/')
				new_map_path = "file://" + new_map_path;
			else
				new_map_path = "file:///" + new_map_path;
			
			setMapPath(new_map_path);
		}

		public virtual void load(bool full, String file_name)
		{
			if (file_name == null)
			{
				throw new WmException(StringTable.mError_0116);
			}
			
			byte[] file_data = pelvabex.io.FileIo.getFileData(file_name);
			load(full, file_data, file_name);
		}
		
		public virtual void load(bool full, byte[] data, String dbg_file_name)
		{
			load(full, new ByteArrayInputStream(data), dbg_file_name);
		}
		
		public virtual MyHashtable toProperties(MyHashtable hashtable, bool full)
		{
			return KeyAndValue.toProperties(hashtable, new KeyAndValue(MAP_PATH, mMapPath));
		}
		
		public virtual byte[] getBytes(bool full)
		{
			try
			{
				// ISO8859_1 is tried first, then no encoding name; if both fail, the first error
				// is logged and null is returned.
				return toProperties(null, full).saveToBytes("ISO8859_1");
			}
			catch (System.Exception unsupportedEncodingException)
			{
				try
				{
					return toProperties(null, full).saveToBytes(null);
				}
				catch (System.Exception)
				{
					Log.logErrorNoUi("getBytesFailed! '" + unsupportedEncodingException.Message + "'",
							unsupportedEncodingException);
					return null;
				}
			}
		}

		public static java.util.Hashtable array2hash(LoadableObject[] array)
		{
			if (array == null)
			{
				return null;
			}
			java.util.Hashtable hash = new java.util.Hashtable();
			for (int i = 0; i < array.Length; i++)
			{
				if (array[i] != null)
				{
					// Keys are lowercased names, so names differing only in case collide and the
					// later element wins; null elements are skipped, and a null array gives null.
					hash.put(array[i].getName().ToLower(), array[i]);
				}
			}
			return hash;
		}
	}
}
