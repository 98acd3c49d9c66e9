/*
 * Holds one track point's metadata as an array of string fields, read from and written back to a
 * single ';'-joined record. The constructors copy already-split parts from an offset and unescape
 * each with decodeString. A record with just one field is flagged as temporary when it is "START"
 * or "END", and as a command when it begins with "#CMD". ToString escapes each field with
 * encodeString and joins them with ';'; toStream writes that text, and create(DataInputStream)
 * reads it back, splits it on ';' and rebuilds the object. The title, category and properties
 * accessors each read or write a fixed slot of the array.
 */
using System;
using valderen.mapobject.importer;
using pelvabex.util;

namespace pelvabex {
namespace track {

public class TrackPointMetaInfo : java.lang.ObjectJava {

	/// <summary>
	/// Slot positions inside mParts; getTitle, setTitle, getCategory and setCategory use the
	/// literals 1 and 2, which match TitleIndex and CategoryIndex.
	/// </summary>
	public const int DocIndex = 0;
	public const int TitleIndex = 1;
	public const int CategoryIndex = 2;
	public const int PropertiesIndex = 3;
	public const int FlagTempMetaData = 1; //used for temperary data which is not stored
	public const int FlagCommand = 2;//Trackpoint form command

	public TrackPoi mTrackPoi;
	public string mTrackPath;

	/// <summary>
	/// Decoded fields. The length is fixed by the constructor, so setItem can replace fields but
	/// never add one.
	/// </summary>
	public string[] mParts;
	/// <summary>
	/// Bit set built from FlagTempMetaData and FlagCommand.
	/// </summary>
	public int mFlags;

	private void initMembers() {
		mParts = null;
		mFlags = 0;
	}

	/// <summary>
	/// Escapes ';', newline and '\' so ToString can join the fields with ';' and they still split back
	/// apart. For example "a;b" becomes "a\xb".
	/// </summary>
	public static string encodeString(string str) {
		java.lang.StringBuffer sb = new java.lang.StringBuffer();
		int l = str.Length;
		for (int i = 0; i < l; i++) {
			char c = str[i];
			switch (c) {
				// A ';' becomes "\x" rather than "\;" so the escaped text holds no raw ';' for the
				// splitter in create(DataInputStream) to cut on.
				case ';':
					sb.append("\\x");
					break;

				case '\n':
					sb.append("\\n");
					break;

				// The backslash is doubled so that decodeString can tell a literal backslash from
				// the start of an escape. For example, the two characters \x encode to \\x, which
				// decodes back to \x.
				case '\\':
					sb.append("\\\\");
					break;

				default:
					sb.append(c);
					break;
			}
		}

		return sb.ToString();
	}

	/// <summary>
	/// Loop stops one char early so str[i + 1] stays in bounds; the last char is copied afterward
	/// unless an escape already consumed it.
	/// That char is then never treated as the start of an escape.
	/// </summary>
	public static string decodeString(string str) {
		java.lang.StringBuffer sb = new java.lang.StringBuffer();
		int l = str.Length - 1;
		int i = 0;
		for (; i < l; i++) {
			char c = str[i];
			if (c == '\\') {
				char c2 = str[i + 1];
				switch (c2) {
					case 'n':
						sb.append("\n");
						break;
					case 'x':
						sb.append(";");
						break;
					case '\\':
						sb.append('\\');
						break;
					// An unknown escape keeps both characters, so "\t" comes back unchanged.
					default:
						sb.append('\\');
						sb.append(c2);
						break;
				}
				// Skips the escape's second character, which was already consumed as c2.
				i++;
			} else {
				sb.append(c);
			}
		}
		// For an empty string l is -1, so this guard avoids indexing str[-1] and the result is "".
		// When an escape ended on the last character, i is already l + 1.
		if (l >= 0 && i == l) {
			sb.append(str[l]);
		}
		return sb.ToString();
	}

	public virtual int getItemCount() {
		return mParts.Length;
	}

	public virtual string getItem(int nr) {
		// An index at or past the end yields null instead of throwing. On a short record, the
		// title, category and properties getters therefore see null.
		if (nr >= mParts.Length) {
			return null;
		}
		return mParts[nr];
	}

	/// <summary>
	/// Unlike getItem, this method throws on a bad index. For example, setTitle on a one-field
	/// record fails because slot 1 does not exist.
	/// </summary>
	public virtual void setItem(int nr, string val) {
		if (nr >= 0 && nr < mParts.Length) {
			mParts[nr] = val;
		} else {
			throw new java.lang.RuntimeException("Item Nr out of bounds " + nr + " length: " + mParts.Length);
		}
	}

	public TrackPointMetaInfo(string[] parts, int part_offset): this(parts, parts.Length, part_offset){
	}

	/// <summary>
	/// Copies parts[part_offset] through parts[Length - 1], decoding each one; for example {"x",
	/// "a\xb"} with offset 1 gives {"a;b"}. Length - part_offset must not be negative, which the
	/// create overloads check before calling.
	/// </summary>
	public TrackPointMetaInfo(string[] parts, int Length, int part_offset) {
		initMembers();

		mParts = new string[Length - part_offset];
		for (int i = part_offset; i < Length; i++) {
			mParts[i - part_offset] = decodeString(parts[i]);
		}
		// Flags are detected only when the record has exactly one field.
		if (mParts.Length == 1){
			if (mParts[0].Equals("START") || mParts[0].Equals("END")){
				mFlags |= FlagTempMetaData;
			}
			if (System.StringEx.startsWith(mParts[0], "#CMD")){
				mFlags |= FlagCommand;
			}
		}
	}

	public TrackPointMetaInfo(string part): this(new string[] { part }, 0){
	}

	/// <summary>
	/// A one-field record uses its only field as the title; otherwise the title is slot 1.
	/// </summary>
	public virtual string getTitle() {
		if (mParts.Length == 1) {
			return getItem(0);
		}
		return getItem(1);
	}

	public virtual void setTitle(string title) {
		setItem(1, title);
	}

	public virtual int getCategory() {
		// A missing slot gives null. Parsing null or non-numeric text throws, and the catch falls
		// back to the general-waypoint category.
		string cat = getItem(2);
		try {
			return java.lang.IntegerJava.valueOf(cat).intValue();
		} catch (System.Exception) {
			return OsmCategories.getInstance().GENERAL_WAYPOINT.getCategory();
		}
	}

	public virtual void setCategory(int cat) {
		setItem(2, "" + cat);
	}

	public virtual string getPropertiesAsJsonString() {
		return getItem(PropertiesIndex);
	}

	public virtual void setPropertiesAsJsonString(string jsonString) {
		setItem(PropertiesIndex, jsonString);
	}

	public static TrackPointMetaInfo createTempTrackPointMetaInfo(string part){
		var tmi = new TrackPointMetaInfo(part);
		// Overwrites the flags rather than adding to them, so a "#CMD" part loses the FlagCommand
		// bit that the constructor set.
		tmi.mFlags = FlagTempMetaData;
		return tmi;
	}

	/// <summary>
	/// Inverse of create(DataInputStream). For example, fields {"Doc", "a;b"} become "Doc;a\xb".
	/// </summary>
	public override string ToString() {
		java.lang.StringBuffer sb = new java.lang.StringBuffer();
		int l = getItemCount();
		for (int i = 0; i < l; i++) {
			if (i != 0) {
				sb.append(";");
			}
			sb.append(encodeString(getItem(i)));
		}
		return sb.ToString();
	}

	public virtual void toStream(java.io.DataOutputStream dout) {
		// writeUTF stores the string with a length prefix, which readUTF in
		// create(DataInputStream) expects.
		dout.writeUTF(ToString());
	}

	public static TrackPointMetaInfo create(string[] parts, int part_offset) {
		// Returns null instead of letting the constructor fail on a null array or an offset at or past
		// the end.
		if (parts == null || parts.Length - part_offset <= 0) {
			return null;
		}
		return new TrackPointMetaInfo(parts, part_offset);
	}

	public static TrackPointMetaInfo create(string[] parts, int Length, int part_offset) {
		// Same guard as the overload above, but applied to the caller-given Length instead of the
		// array length.
		if (parts == null || Length - part_offset <= 0) {
			return null;
		}
		return new TrackPointMetaInfo(parts, Length, part_offset);
	}

	public static TrackPointMetaInfo create(java.io.DataInputStream dis) {
		string all = dis.readUTF();
		// Empty text returns null rather than a record with one empty field.
		if (all == null || all.Length <= 0) {
			return null;
		}

		// Splits on ';' (char code 59). Escaped fields contain no raw ';', so each piece is
		// exactly one field.
		var split = (pelvabex.util.StringHelper.split(all, 59/**';'*/, -1));
		return create(split, 0);
	}

	public static TrackPointMetaInfo createCommandMetaInfo(string command){
		// The command becomes a one-field record, and the constructor sets FlagCommand only when
		// the text starts with "#CMD".
		return new TrackPointMetaInfo(command);
	}

}

}
}
