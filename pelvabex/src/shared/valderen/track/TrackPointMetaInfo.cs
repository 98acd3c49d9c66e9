/*
 * Holds a track point's meta info as an array of string items, by convention a document URL,
 * title, category number and properties JSON at indices 0 to 3. ToString escapes each item with
 * encodeString and joins them with ';', and toStream writes that string as UTF. The stream and
 * array factories split the string on ';' and decode each item back. The constructor sets
 * FlagTempMetaData for a lone START or END item and FlagCommand when the first item starts with
 * "#CMD".
 */
using System;
using shared.valderen;
using shared.valderen.mapobject.importer;
using shared.valderen.util;
using java.io;
using java.lang;

namespace shared.valderen.track
{
    public class TrackPointMetaInfo : ObjectJava
    {
        public TrackPoi mTrackPoi;
        public string mTrackPath;
        public const int DocIndex = 0;
        public const int TitleIndex = 1;
        public const int CategoryIndex = 2;
        public const int PropertiesIndex = 3;
        private void initMembers()
        {
            mParts = null;
            mFlags = 0;
        }

        /// <summary>
        /// Produces "doc;name;category", with null text turned into empty strings. Escaping keeps a
        /// ';' inside the name from creating an extra item; the category must not be null.
        /// </summary>
        public static string composeMetaInfo(string docUrl, string name, OsmCategories.OsmCategory category)
        {
            StringBuilder sb = new StringBuilder();
            sb.append(encodeString(notNull(docUrl))).append(";");
            sb.append(encodeString(notNull(name))).append(";");
            sb.append(category.getCategory());
            return sb.ToString();
        }

        public static string notNull(string str)
        {
            if (str == null)
                return "";
            return str;
        }

        /// <summary>
        /// Escapes newline as "\n", ';' as "\x" and '\' as "\\", so an item can neither split the ';'
        /// join nor span lines.
        /// </summary>
        public static string encodeString(string str)
        {
            // For example, a;b becomes a\xb, and a single backslash becomes two.
            StringBuffer sb = new StringBuffer();
            int max = str.Length;
            for (int i = 0; i < max; i++)
            {
                char c = str[i];
                switch (c)
                {
                    case '\n':
                        sb.append("\\n");
                        break;
                    case ';':
                        sb.append("\\x");
                        break;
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
        /// The loop stops one character short, so the look-ahead at i+1 always stays in range. For
        /// example, a\xb decodes to a;b, while an unknown escape such as \t is kept as both
        /// characters.
        /// </summary>
        public static string decodeString(string str)
        {
            char c;
            StringBuffer sb = new StringBuffer();
            int max = str.Length - 1;
            int i = 0;
            for (; i < max; i++)
            {
                c = str[i];
                if (c == '\\')
                {
                    char d = str[i + 1];
                    switch (d)
                    {
                        case 'n':
                            sb.append("\n");
                            break;
                        case 'x':
                            sb.append(";");
                            break;
                        case '\\':
                            sb.append("\\");
                            break;
                        default:
                            sb.append("\\");
                            sb.append(d);
                            break;
                    }
                    i++;
                }
                else
                {
                    sb.append(c);
                }
            }
            // An empty string gives max -1 and returns ""; a last char that an escape consumed is
            // not copied again.
            if (max >= 0 && i == max)
            {
                sb.append(str[max]);
            }
            return sb.ToString();
        }

        public virtual int getItemCount()
        {
            return mParts.Length;
        }

        /// <summary>
        /// An index past the end gives null; a negative index is not checked here and fails on the
        /// array access.
        /// </summary>
        public virtual string getItem(int nr)
        {
            if (nr >= mParts.Length)
                return null;
            return mParts[nr];
        }

        /// <summary>
        /// The item array never grows, so for example setTitle on a one-item meta info throws.
        /// </summary>
        public virtual void setItem(int nr, string val)
        {
            if (nr >= 0 && nr < mParts.Length)
                mParts[nr] = val;
            else
                throw new RuntimeException("Item Nr out of bounds " + nr + " length: " + mParts.Length);
        }

        public TrackPointMetaInfo(string[] parts, int part_offset) : this(parts, parts.Length, part_offset)
        {
        }

        /// <summary>
        /// Decodes parts[part_offset] up to parts[Length-1]; Length lets a caller pass a reused
        /// buffer with fewer valid entries. At least one item is required because mParts[0] is
        /// read, and the create methods enforce this.
        /// </summary>
        public TrackPointMetaInfo(string[] parts, int Length, int part_offset)
        {
            initMembers();
            mParts = new string[Length - part_offset];
            for (int i = part_offset; i < Length; i++)
            {
                mParts[i - part_offset] = decodeString(parts[i]);
            }
            if (mParts.Length == 1)
            {
                if (mParts[0].Equals("START") || mParts[0].Equals("END"))
                    mFlags |= TrackPointMetaInfo.FlagTempMetaData;
            }
            if (mParts[0].StartsWith("#CMD"))
            {
                mFlags |= FlagCommand;
            }
        }

        /// <summary>
        /// Bit flags that are combined in mFlags.
        /// </summary>
        public const int FlagTempMetaData = 0x01;
        public const int FlagCommand = 0x02;
        public string[] mParts;

        public int mFlags;

        public TrackPointMetaInfo(string[] parts) : this(parts, 0)
        {
        }

        public TrackPointMetaInfo(string part) : this(new string[] { part }, 0)
        {
        }

        public virtual string getTitle()
        {
            // A lone item doubles as the title, so for example a "START" item is its own title.
            if (mParts.Length == 1)
                return getItem(0);
            return getItem(1);
        }

        public virtual void setTitle(string title)
        {
            setItem(1, title);
        }

        /// <summary>
        /// A missing, empty or non-numeric category item falls back to the general waypoint
        /// category.
        /// </summary>
        public virtual int getCategory()
        {
            string cat = getItem(2);
            try
            {
                if (cat != null && cat.Length > 0)
                {
                    return IntegerJava.valueOf(cat).intValue();
                }
            }
            catch (System.Exception)
            {
            }
            return OsmCategories.getInstance().GENERAL_WAYPOINT.getCategory();
        }

        public virtual void setCategory(int cat)
        {
            setItem(2, StringJava.valueOf(cat));
        }

        public virtual string getPropertiesAsJsonString()
        {
            return getItem(PropertiesIndex);
        }

        public virtual void setPropertiesAsJsonString(string jsonString)
        {
            setItem(PropertiesIndex, jsonString);
        }

        public static TrackPointMetaInfo createTempTrackPointMetaInfo(string part)
        {
            TrackPointMetaInfo tpmi = new TrackPointMetaInfo(part);
            // Assigning the flags replaces them, so a "#CMD" part loses its command flag here.
            tpmi.mFlags = TrackPointMetaInfo.FlagTempMetaData;
            return tpmi;
        }

        public override string ToString()
        {
            StringBuffer sb = new StringBuffer();
            int max = getItemCount();
            for (int i = 0; i < max; i++)
            {
                if (i != 0)
                    sb.append(";");
                sb.append(encodeString(getItem(i)));
            }
            return sb.ToString();
        }

        public virtual void toStream(DataOutputStream dout)
        {
            // Writes one UTF string in the same form ToString produces.
            dout.writeUTF(ToString());
        }

        public static TrackPointMetaInfo create(string[] parts, int part_offset)
        {
            // Null only for null parts or an offset at or past the end.
            if (parts == null || (parts.Length - part_offset) <= 0)
            {
                return null;
            }
            else
            {
                return new TrackPointMetaInfo(parts, part_offset);
            }
        }

        public static TrackPointMetaInfo create(string[] parts, int Length, int part_offset)
        {
            if (parts == null || (Length - part_offset) <= 0)
            {
                return null;
            }
            else
            {
                return new TrackPointMetaInfo(parts, Length, part_offset);
            }
        }

        public static TrackPointMetaInfo create(DataInputStream dis)
        {
            // An empty string gives no meta info rather than a single empty item.
            string str = dis.readUTF();
            if (str == null || str.Length <= 0)
                return null;
            return create(StringHelper.split(str, ';'), 0);
        }

        public static TrackPointMetaInfo createCommandMetaInfo(string command)
        {
            // Creates a single-item info; FlagCommand is set only when command starts with "#CMD".
            return new TrackPointMetaInfo(command);
        }
    }
}
