/*
 * Reads a dBase table row by row and gives each row's field values as objects. The constructor
 * reads the header at once: a fixed 32-byte block, then 32-byte field descriptors up to a
 * terminator byte, then any padding up to the stated header length. This leaves the reader at the
 * first row. Each Record reads its fields in descriptor order, and each FieldDescriptorRecord
 * turns its fixed-width bytes into a string, number or boolean. Field names map to indexes through
 * the header's table, so values can be fetched by name.
 */
namespace shared.valderen.map.overlay.importexport.shapefile
{
	using System;
	using Hashtable = java.util.Hashtable;
	using StringBuffer = java.lang.StringBuffer;
	using StringJava = java.lang.StringJava;
	using ObjectJava = java.lang.ObjectJava;
	using ByteBufferReader = shared.valderen.io.ByteBufferReader;

	public class DbasefileReader : ObjectJava
	{
		/// <summary>
		/// Coarse types reported by getFieldType; FieldTypeDouble shares its letter with the file's
		/// numeric type code.
		/// </summary>
		public const char FieldTypeString = 'C';
		public const char FieldTypeInteger = 'I';
		public const char FieldTypeDouble = 'N';

		public Header mHeader = new Header();

		public ByteBufferReader mByteReader;

		public DbasefileReader(shared.valderen.io.IByteBuffer byteBuffer)
		{
			mByteReader = new ByteBufferReader(byteBuffer);
			mHeader.read(mByteReader);
		}

		/// <summary>
		/// Returns the next row, or null at the end marker. Any failure while reading a row is
		/// logged with the buffer position and also returns null, so callers cannot tell an error
		/// from the end.
		/// </summary>
		public virtual Record readNextRecord()
		{

			try
			{
				Record record = new Record(mHeader);
				record.fill(mByteReader);
				if (record.mIsEndOfFile)
					return null;
				return record;
			}
			catch (Exception e)
			{
				shared.valderen.log.ValderenLogger.error("readNextRecord, pos:" + mByteReader.getPosition(), e);
				return null;
			}
		}

		public class Record : ObjectJava
		{
			public const byte StartRecordMarker = 0x20;
			/// <summary>
			/// A record starts with 0x20 for a live row; 0x1A marks the end of the data. A row with the
			/// deleted-row marker is read like a live one, so each row stays with its shape record; any
			/// other first byte throws.
			/// </summary>
			public const byte EndOfFileMarker = 0x1A;

			public const byte DeletedRecordMarker = 0x2A;

			public Header mHeader;

			/// <summary>
			/// One value per field descriptor, in descriptor order: a string for character and date
			/// fields, a boxed number for numeric ones and a bool for logical ones.
			/// </summary>
			public object[] mValues;

			public bool mIsEndOfFile;

			public Record(Header header)
			{
				mHeader = header;
				mValues = new object[mHeader.mFieldDefinitions.Length];
			}

			public virtual string getString(int fieldIdx)
			{
				// Uses the value's ToString, so a logical field gives the bool's text and a number
				// gives its default formatting.
				return mValues[fieldIdx].ToString();
			}

			public virtual double getDouble(int fieldIdx)
			{
				return (double)((double?) mValues[fieldIdx]);
			}

			public virtual int getInteger(int fieldIdx)
			{
				return ((java.lang.Integer)mValues[fieldIdx]).intValue();
			}

			public virtual int getFieldCount()
			{
				return mHeader.mFieldDefinitions.Length;
			}

			public virtual string getFieldName(int fieldIdx)
			{
				return mHeader.mFieldDefinitions[fieldIdx].mFieldName;
			}

			/// <summary>
			/// Numeric and float fields report double when they have decimals and integer when they
			/// do not; every other type, dates and logicals included, reports string. Example: a
			/// field N 10.2 gives FieldTypeDouble, while N 10.0 gives FieldTypeInteger.
			/// </summary>
			public virtual char getFieldType(int fieldIdx)
			{
				FieldDescriptorRecord def = mHeader.mFieldDefinitions[fieldIdx];
				if (def.mFieldType == 'N' || def.mFieldType == 'F')
				{
					if (def.mFieldDecimalCount > 0)
						return FieldTypeDouble;
					return FieldTypeInteger;
				}
				return FieldTypeString;
			}

			/// <summary>
			/// Builds "name: value" for each field and follows each with sep, so the result also
			/// ends with sep. Example: NAME="A" and ID=7 with sep ";" give "NAME: A;ID: 7;".
			/// </summary>
			public virtual string getAllFieldValues(string sep)
			{
				StringBuffer vals = new StringBuffer();
				int fields = getFieldCount();
				for (int i=0; i<fields; i++)
				{
					vals.append(getFieldName(i));
					vals.append(": ");
					vals.append(getString(i));
					vals.append(sep);
				}
				return vals.ToString();
			}

			/// <summary>
			/// Looks the name up as stored in the header, that is trimmed, and gives -1 when it is
			/// absent.
			/// </summary>
			public virtual int getFieldIndex(string fieldName)
			{
				java.lang.Integer idx = (java.lang.Integer) mHeader.mName2FieldDefinitionIdx.get(fieldName);
				if (idx != null)
					return idx.intValue();
				return -1;
			}

			public virtual int getFieldIndexThrow(string fieldName)
			{
				int idx = getFieldIndex(fieldName);
				if (idx < 0)
					throw new Exception("Field not found \"" + fieldName + "\" available fields \"" + getAllFieldNames() + "\"");
				return idx;
			}

			/// <summary>
			/// Reads one row starting at its marker byte; the field bytes follow back to back, each
			/// as wide as its descriptor says, so the reader ends at the next row's marker.
			/// </summary>
			public virtual void fill(ByteBufferReader byteReader)
			{
				byte startMarker = byteReader.readByte();
				if (startMarker == EndOfFileMarker)
				{
					mIsEndOfFile = true;
					return;
				}
				if (startMarker != StartRecordMarker && startMarker != DeletedRecordMarker)
					throw new java.lang.RuntimeException("Start record byte not found 0x20, current: " + startMarker);
				for (int i=0; i<mHeader.mFieldDefinitions.Length; i++)
				{
					mValues[i] = mHeader.mFieldDefinitions[i].readFieldValue(byteReader);
				}
			}

			public virtual string getAllFieldNames()
			{
				StringBuffer allNames = new StringBuffer();
				for (int i=0; i<mHeader.mFieldDefinitions.Length; i++)
				{
					if (allNames.Length() != 0)
						allNames.append(",");
					allNames.append(mHeader.mFieldDefinitions[i].mFieldName);
				}
				return allNames.ToString();
			}

			public override string ToString()
			{
				StringBuffer sb = new StringBuffer();
				for (int i=0; i<mValues.Length; i++)
				{
					if (sb.Length() != 0)
						sb.append(",");
					sb.append(mValues[i]);
				}
				return sb.ToString();
			}
		}

		public class FieldDescriptorRecord : ObjectJava
		{
			/// <summary>
			/// A first byte of 13 ends the descriptor list instead of starting a descriptor.
			/// </summary>
			public const byte TerminatingByte = 13;

			public string mFieldName;

			public char mFieldType;

			public int mFieldLength;

			public byte mFieldDecimalCount;

			public bool mIsTerminator;

			public byte[] mByteData;

			public char[] mCharData;

			/// <summary>
			/// Reads one 32-byte descriptor: 11 name bytes, the type byte, 4 skipped bytes, the
			/// length as an unsigned byte, the decimal count and 14 skipped bytes, 1+10+1+4+1+1+14
			/// = 32. The first byte is read alone so the terminator can be seen without consuming
			/// more.
			/// </summary>
			public virtual void read(ByteBufferReader byteReader)
			{
				byte[] firstBytes = new byte[11];
				int bytes = byteReader.readBytes(firstBytes, 0, 1);
				if (bytes != 1)
					throw new java.lang.RuntimeException("Failed reading 1st byte of FieldDescriptorRecord!");
				if (firstBytes[0] == TerminatingByte)
				{
					mIsTerminator = true;
					return;
				}

				bytes = byteReader.readBytes(firstBytes, 1, firstBytes.Length - 1);
				if (bytes != firstBytes.Length - 1)
					throw new java.lang.RuntimeException("Failed reading remaining byte of FieldDescriptorRecord read: " + bytes + " expected: " + (firstBytes.Length - 1));
				// Trimming drops the padding around the name, so lookups use the bare name.
				mFieldName = System.StringEx.trim(ToString(firstBytes, null));

				mFieldType = (char) byteReader.readByte();
				byteReader.skip(4);
				mFieldLength = byteReader.readUnsignedByte();
				mFieldDecimalCount = byteReader.readByte();
				byteReader.skip(14);
			}

			public virtual void show()
			{
				Console.Out.WriteLine("mFieldName    : " + mFieldName);
				Console.Out.WriteLine("mFieldType: " + mFieldType);
				Console.Out.WriteLine("mFieldLength: " + mFieldLength);
				Console.Out.WriteLine("mFieldDecimalCount: " + mFieldDecimalCount);
			}

			/// <summary>
			/// Dispatches on the type letter; date fields come back as their raw text. Any unlisted
			/// type throws, which readNextRecord turns into null.
			/// </summary>
			public virtual object readFieldValue(ByteBufferReader byteReader)
			{
				switch (mFieldType)
				{
					case 'C':
						return readString(byteReader);
					case 'N':
						return readNumeric(byteReader);
					case 'D':
						return readDate(byteReader);
					case 'F':
						return readNumeric(byteReader);
					case 'L':
						return readLogic(byteReader);
				}
				throw new java.lang.RuntimeException("Unsupported FieldType \"" + mFieldType + "\"!");
			}

			public virtual string readDate(ByteBufferReader byteReader)
			{
				return readString(byteReader);
			}

			/// <summary>
			/// A field with decimals parses as a double and any other as an integer. Text that
			/// fails to parse is logged and becomes 0 of the same kind, so one bad cell does not
			/// stop the row.
			/// </summary>
			public virtual object readNumeric(ByteBufferReader byteReader)
			{
				string numberStr = null;
				try
				{
					numberStr = readString(byteReader);
					if (mFieldDecimalCount > 0)
						return java.lang.DoubleJava.valueOf(numberStr);
					return java.lang.IntegerJava.valueOf(numberStr);
				}
				catch (Exception e)
				{
					Console.Out.WriteLine("WARNING: readNumeric(\"" + mFieldName + "\") val: \"" + numberStr + "\" - " + e.Message);
					if (mFieldDecimalCount > 0)
						return 0.0;
					return new java.lang.Integer(0);
				}
			}

			/// <summary>
			/// Reads the whole field width so the reader stays aligned, but only the first byte
			/// decides: 84 gives true and any other value false. A read failure is logged and gives
			/// false.
			/// </summary>
			public virtual object readLogic(ByteBufferReader byteReader)
			{

				byte isTrue = 0;
				try
				{
					long pos = byteReader.getPosition();
					isTrue = byteReader.readByte();
					for (int i=1; i<mFieldLength; i++)
					{
						byteReader.readByte();
					}
					return (isTrue == 84);
				}
				catch (Exception e)
				{
					Console.Out.WriteLine("WARNING: readLogic(\"" + mFieldName + "\") val: \"" + isTrue + "\" - " + e.Message);
					return false;
				}
			}

			/// <summary>
			/// Allocates byte and char buffers of the field width on first use and reuses them for
			/// every later row; a short read throws. Each byte becomes one char, and the text is
			/// then trimmed.
			/// </summary>
			public virtual string readString(ByteBufferReader byteReader)
			{
				if (mByteData == null)
				{
					mByteData = new byte[mFieldLength];
					mCharData = new char[mFieldLength];
				}
				int bytes = byteReader.readBytes(mByteData, 0, mByteData.Length);
				if (bytes != mByteData.Length)
					throw new java.lang.RuntimeException("readString(" + mFieldName + ") failed, read: " + bytes + " exp: " + mByteData.Length);
				return System.StringEx.trim(ToString(mByteData, mCharData));
			}

			public override string ToString()
			{
				StringBuffer sb = new StringBuffer();
				sb.append("Name: \"").append(mFieldName).append("\" ");
				sb.append(mFieldType).append(" ").append(mFieldLength).append(".").append(mFieldDecimalCount);
				return sb.ToString();
			}

			/// <summary>
			/// Maps each byte to the char with the same value (0 to 255), without charset decoding;
			/// a null chars array is replaced by a new one as long as the byte array.
			/// </summary>
			public static string ToString(byte[] asciiBytes, char[] chars)
			{
				if (chars == null)
					chars = new char[asciiBytes.Length];
				for (int i=0; i<asciiBytes.Length; i++)
					chars[i] = (char) asciiBytes[i];
				return StringJava.createString(chars);
			}
		}


		public class Header : ObjectJava
		{
			public byte mVersion;

			public byte[] mDate;

			public int mRecordCount;

			public short mHeaderLength;

			public short mRecordLength;

			public FieldDescriptorRecord[] mFieldDefinitions;

			/// <summary>
			/// Maps each field name to its descriptor index; with duplicate names, the later
			/// field's index is kept.
			/// </summary>
			public java.util.Hashtable mName2FieldDefinitionIdx = new java.util.Hashtable();

			/// <summary>
			/// Reads the version, 3 date bytes, the record count as a little-endian int, and the
			/// header and record lengths as little-endian shorts. It then skips 20 bytes, 32 bytes
			/// in all, before the descriptors.
			/// </summary>
			public virtual void read(ByteBufferReader byteReader)
			{
				mVersion = byteReader.readBytes(1)[0];
				mDate = byteReader.readBytes(3);
				mRecordCount = byteReader.readInt(ByteBufferReader.LittleEndian);
				mHeaderLength = byteReader.readShort(ByteBufferReader.LittleEndian);
				mRecordLength = byteReader.readShort(ByteBufferReader.LittleEndian);
				byteReader.skip(20);

				java.util.Vector<object> fieldDefs = new java.util.Vector<object>();
				while (true)
				{
					FieldDescriptorRecord fdr = new FieldDescriptorRecord();
					fdr.read(byteReader);
					if (fdr.mIsTerminator)
						break;
					fieldDefs.addElement(fdr);
				}
				mFieldDefinitions = new FieldDescriptorRecord[fieldDefs.size()];
				for (int i=0; i<mFieldDefinitions.Length; i++)
				{
					mFieldDefinitions[i] = (FieldDescriptorRecord) fieldDefs.elementAt(i);
					mName2FieldDefinitionIdx.put(mFieldDefinitions[i].mFieldName, new java.lang.Integer(i));
				}
				// Skips any bytes between the descriptor terminator and the stated header length,
				// taking the reader's position as the bytes read so far. Example: two fields end
				// at 32 + 2*32 + 1 = 97, so a header length of 98 skips 1 byte.
				long bytesLeftInHeader = mHeaderLength - byteReader.getPosition();
				if (bytesLeftInHeader > 0)
				{
					Console.Out.WriteLine("WARNING: Need to skip byted \"" + bytesLeftInHeader + "\"");
					byteReader.skip(bytesLeftInHeader);
				}
			}

			public virtual void show()
			{
				Console.Out.WriteLine("mVersion    : " + mVersion);
				Console.Out.WriteLine("mRecordCount: " + mRecordCount);
				Console.Out.WriteLine("mHeaderLength: " + mHeaderLength);
				Console.Out.WriteLine("mRecordLength: " + mRecordLength);
				for (int i=0; i<mFieldDefinitions.Length; i++)
				{
					Console.Out.WriteLine("field " + mFieldDefinitions[i]);
				}
			}
		}
	}
}
