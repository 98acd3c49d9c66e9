/*
 * Describes one tour and converts it to and from a compact underscore-separated id, as produced by
 * toUrl and read back by fromUrl. The id's fields, in the order of the position constants, are the
 * escaped name, the 1-based type bit position, difficulty, experience, altitude, length, duration,
 * the packed start position and the flags XOR-ed with the first two name characters.
 * escapeString/unescapeString, int2bitpos and toDdmmss are the encoding helpers for the name, type
 * and location fields. Sorting, equality and hashing use mSort and mName only.
 */
using System;
using System.Linq;
using pelvabex.location;
using shared.valderen.location;

namespace pelvabex.track.tour
{
    public class TrackItem : java.lang.ObjectJava
    {
        public const int NAME = 0;
        public const int TYPE = 1;
        public const int DIFFICULTY = 2;
        public const int EXPERIENCE = 3;
        public const int ALT = 4;
        public const int LENGTH = 5;
        public const int DURATION = 6;
        public const int LOCATION = 7;
        public const int FLAGS = 8;

        public const int FLAG_FREE_TOUR = 1;

        public string mUrl;
        /// <summary>
        /// Set only by the two-argument constructor.
        /// </summary>
        public string mFromUrl; //?from=Beliebte%20Touren&p=37
        public string mName;
        public int mSort; //sort key unsorted =0
        /// <summary>
        /// A single bit mask, 1 &lt;&lt; mTypeIdx, where mTypeIdx is zero-based.
        /// </summary>
        public int mType;
        public int mTypeIdx;
        public int mDifficulty;
        public int mExperience;
        public int mAlt;
        public int mLength;
        public int mDuration;
        public Coordinate mLocation;
        public int mFlags;
        /// <summary>
        /// The tour's id (its file name without extension), the provider that found it, and its
        /// distance in metres from the last search position.
        /// </summary>
        public string mId;
        public object mOwner;
        public double mDistance;


        /// <summary>
        /// Parses the first argument as the id; the second is kept only in mFromUrl.
        /// </summary>
        public TrackItem(string name, string url)
        {
            fromUrl(name);
            mUrl = name;
            mFromUrl = url;
        }

        public TrackItem(string url)
        {
            fromUrl(url);
        }

        protected TrackItem()
        {

        }

        public virtual void setFreeTour(bool f)
        {
            if (f)
            {
                // Sets or clears only the free-tour bit, leaving other flag bits as they are.
                mFlags |= FLAG_FREE_TOUR;
            }
            else
            {
                mFlags &= ~FLAG_FREE_TOUR;
            }
        }

        public virtual bool isFreeTour()
        {
            return (mFlags & FLAG_FREE_TOUR) != 0;
        }

        /// <summary>
        /// Erstellt einen Linknamen im Stil:
        /// Cadegliasee_3_1_1331_108_4780_240_45065314131_451171305.
        /// </summary>
        /// <returns></returns>
        public virtual string toUrl()
        {
            java.lang.StringBuffer sb = new java.lang.StringBuffer();
            escapeString(sb, mName);
            sb.append('_');
            // Writes the type as a 1-based bit position: mType 4 gives int2bitpos 2, written as
            // "3", which fromUrl turns back into 1 << 2.
            sb.append(int2bitpos(mType) + 1);
            sb.append('_');
            sb.append(mDifficulty);
            sb.append('_');
            sb.append(mExperience);
            sb.append('_');
            sb.append(mAlt);
            sb.append('_');
            sb.append(mLength);
            sb.append('_');
            sb.append(mDuration);
            sb.append('_');
            // Latitude and longitude are written back to back with no separator; fromUrl finds the
            // boundary from the fixed field widths.
            toDdmmss(sb, mLocation.getLatitude());
            toDdmmss(sb, mLocation.getLongitude());
            sb.append('_');
            // store crypted flags, 
            sb.append(cryptFlags(mFlags));
            return sb.ToString();
        }

        public virtual int cryptFlags(int f)
        {
            // XOR with the first two name characters; XOR undoes itself, so applying the same call
            // when parsing restores the flags as long as the name is unchanged. Names shorter than
            // two characters leave the flags as they are.
            if (mName.Length >= 2)
            {
                byte b1 = (byte)mName.charAt(0);
                byte b2 = (byte)mName.charAt(1);
                f ^= b1;
                f ^= b2;
            }
            return f;
        }

        public virtual void fromUrl(string url)
        {
            mUrl = url;

            int p = mUrl.lastIndexOf('/');
            int p2 = mUrl.lastIndexOf('.');

            // Example: "a/b/Foo_3.dat" gives "Foo_3"; with the dot before the last slash, as in
            // "x.y/Foo_3", the id is everything after the slash; with no slash, the part before
            // the last dot; with neither, the whole string.
            string id = url;
            if (p != -1 && p2 > p)
            {
                id = mUrl.substring(p + 1, p2);
            }
            else if (p != -1 && p2 != -1)
            {
                id = mUrl.substring(p + 1);
            }
            else if (p == -1 && p2 != -1)
            {
                id = mUrl.substring(0, p2);
            }
            mId = id;
            // Each piece is matched to a field by its position via the index constants below;
            // missing trailing pieces leave their fields untouched.
            System.String[] sar = shared.valderen.util.StringHelper.split(id, '_', 99);

            for (int i = 0; i < sar.Length; i++)
            {
                string val = sar[i];

                switch (i)
                {
                    // NAME is piece 0 and is handled before FLAGS, so cryptFlags in the FLAGS case
                    // already sees the decoded name.
                    case NAME:
                        java.lang.StringBuffer sb = new java.lang.StringBuffer();
                        unescapeString(sb, val);
                        mName = sb.ToString();
                        break;

                    case TYPE:
                        mTypeIdx = java.lang.IntegerJava.parseInt(val) - 1;
                        mType = (1 << mTypeIdx);
                        break;

                    case DIFFICULTY:
                        mDifficulty = java.lang.IntegerJava.parseInt(val);
                        break;

                    case EXPERIENCE:
                        mExperience = java.lang.IntegerJava.parseInt(val);
                        break;

                    case ALT:
                        mAlt = java.lang.IntegerJava.parseInt(val);
                        break;
                    case LENGTH:
                        mLength = java.lang.IntegerJava.parseInt(val);
                        break;

                    case DURATION:
                        mDuration = java.lang.IntegerJava.parseInt(val);
                        break;

                    case LOCATION:
                        java.lang.StringBuffer nsb = new java.lang.StringBuffer(val);
                        // Rebuilds a colon/comma string from the packed digits, with an optional
                        // minus before each part. Example: "473000081500" becomes "47:30:00" after
                        // inserting at 2 and 5, then ',' at 8; the character after the comma is
                        // not '-', so the next ':' goes 3 further to 11, and the last at 14,
                        // giving "47:30:00,08:15:00".
                        int ptlen = (nsb.charAt(0) == '-') ? 3 : 2;
                        nsb.insert(ptlen, ':');
                        ptlen += 3;
                        nsb.insert(ptlen, ':');
                        ptlen += 3;
                        nsb.insert(ptlen, ',');
                        ptlen += (nsb.charAt(ptlen + 1) == '-') ? 4 : 3;
                        nsb.insert(ptlen, ':');
                        ptlen += 3;
                        nsb.insert(ptlen, ':');
                        mLocation = new Coordinate(nsb.ToString());
                        break;

                    case FLAGS:
                        mFlags = cryptFlags(java.lang.IntegerJava.parseInt(val));
                        break;

                }
            }
        }

        /// <summary>
        /// The distance from pos to the tour's start; a tour without start, or no pos, counts as
        /// farthest.
        /// </summary>
        public virtual void updateDistanceFrom(Coordinate pos)
        {
            mDistance = (mLocation != null && pos != null) ? mLocation.distance(pos) : double.MaxValue;
        }

        /// <summary>
        /// Escaped den String für die Verwendung in einem Linknamen.
        /// </summary>
        /// <param name="sb"></param>
        /// <param name="str"></param>
        public static void escapeString(java.lang.StringBuffer sb, string str)
        {
            int len = str.Length;
            for (int i = 0; i < len; i++)
            {
                char c = str.charAt(i);
                // Umlauts, ß, space and the separators '_', '+' and '.' become '+' plus a letter,
                // so the name cannot contain '_' or '.', which fromUrl uses to split the id and
                // find the extension.
                if (c == 'Ä')
                {
                    sb.append('+');
                    sb.append('A');
                }
                else if (c == 'ä')
                {
                    sb.append('+');
                    sb.append('a');
                }
                else if (c == 'Ö')
                {
                    sb.append('+');
                    sb.append('O');
                }
                else if (c == 'ö')
                {
                    sb.append('+');
                    sb.append('o');
                }
                else if (c == 'Ü')
                {
                    sb.append('+');
                    sb.append('U');
                }
                else if (c == 'ü')
                {
                    sb.append('+');
                    sb.append('u');
                }
                else if (c == 'ß')
                {
                    sb.append('+');
                    sb.append('s');
                }
                else if (c == ' ')
                {
                    sb.append('+');
                    sb.append('b');
                }
                else if (c == '_')
                {
                    sb.append('+');
                    sb.append('l');
                }
                else if (c == '+')
                {
                    sb.append('+');
                    sb.append('p');
                }
                else if (c == '.')
                {
                    sb.append('+');
                    sb.append('d');
                }
                else if ('A' <= c && c <= 'Z' || 'a' <= c && c <= 'z' || '0' <= c && c <= '9')
                {
                    sb.append(c);
                }
                else
                {
                    // Any other character also becomes "+b", so it reads back as a space.
                    sb.append('+');
                    sb.append('b');
                }
            }
        }

        /// <summary>
        /// Ersetzt die Escaped Zeichen durch das Urspungszeichen. Die ersetzten Zeichen werden in sb 
        /// abgelegt.
        /// </summary>
        /// <param name="sb"></param>
        /// <param name="str"></param>
        public static void unescapeString(java.lang.StringBuffer sb, string str)
        {
            int len = str.Length;
            for (int i = 0; i < len; i++)
            {
                char c = str.charAt(i);
                if (c == '+')
                {
                    // Skips the escape marker; a '+' followed by a letter with no case below
                    // yields that letter alone.
                    i++;
                    c = str.charAt(i);
                    switch (c)
                    {
                        case 'A':
                            sb.append('Ä');
                            break;
                        case 'a':
                            sb.append('ä');
                            break;
                        case 'O':
                            sb.append('Ö');
                            break;
                        case 'o':
                            sb.append('ö');
                            break;
                        case 'U':
                            sb.append('Ü');
                            break;
                        case 'u':
                            sb.append('ü');
                            break;
                        case 's':
                            sb.append('ß');
                            break;
                        case 'b':
                            sb.append(' ');
                            break;
                        case 'l':
                            sb.append('_');
                            break;
                        case 'p':
                            sb.append('+');
                            break;
                        case 'd':
                            sb.append('.');
                            break;
                        default:
                            sb.append(c);
                            break;
                    }
                }
                else
                {
                    sb.append(c);
                }
            }
        }

        /// <summary>
        /// berechnet die Bitposition des gegebenen Wertes.
        /// z.B. 0x0010 => 4.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static int int2bitpos(int value)
        {
            int r = 0;
            // Returns the position of the highest set bit, e.g. 6 shifts to 3 then 1 and returns
            // 2; negatives give 0 and zero throws.
            if (value < 0)
            {
                return 0;
            }

            while (true)
            {
                if (value == 0x0001)
                {
                    return r;
                }
                if (value == 0x0000)
                {
                    throw new java.lang.IllegalArgumentException("int2bytepos - Ungültiger Wert " + value);
                }
                value >>= 1;
                r++;
            }
        }

        public static void toDdmmss(java.lang.StringBuffer sb, double value)
        {
            string prefix = "";

            if (value < 0)
            {
                prefix = "-";
                value = -1 * value;
            }

            // Truncates rather than rounds: 47.5 gives 47, 30, 0 and writes "473000"; 8.25 writes
            // "081500". Each part is padded to at least two digits.
            int deg = (int)value;
            int min = (int)((value - deg) * 60);
            int sec = (int)((((value - deg) * 60) - min) * 60);

            sb.append(prefix);
            if (deg < 10)
                sb.append('0');
            sb.append(deg);
            if (min < 10)
                sb.append('0');
            sb.append(min);
            if (sec < 10)
                sb.append('0');
            sb.append(sec);
        }

        public virtual string toString2()
        {
            return "" + shared.valderen.lang.StringTable.mNmsAdrDlg_Name + " " + mName + " " + shared.valderen.lang.StringTable.mNmsAdrDlg_Type + " " + mType + " "
                    + shared.valderen.lang.StringTable.mTrackStatistic_Duration + ": " + mDuration + " " + shared.valderen.lang.StringTable.mTrackStatistic_Height
                    + ": " + mAlt + " " + shared.valderen.lang.StringTable.mDifficulty + ": " + mDifficulty + " " + shared.valderen.langjava.StringTable.mSortErlebnis + ": " + mExperience
                    + " " + shared.valderen.lang.StringTable.mPositionShort + ": " + mLocation + " " + shared.valderen.lang.StringTable.mFlag + ": " + mFlags;
        }

        public override string ToString()
        {
            // Shows the duration as hours.minutes, e.g. 135 gives "2.15"; minutes are not padded,
            // so 65 gives "1.5".
            return "" + shared.valderen.lang.StringTable.mTrackStatistic_DurationHours + (mDuration / 60) + "." + (mDuration % 60) + " " + shared.valderen.lang.StringTable.mTrackStatistic_HeightM + mAlt;
        }

        public virtual int compareTo(TrackItem another)
        {
            // mSort 1 sorts names ascending; 2 to 4 sort difficulty, altitude and experience
            // descending, since this is subtracted from another; any other value makes all items
            // compare equal.
            switch (mSort)
            {
                case 1:
                    {
                        return this.mName.compareTo(another.mName);
                    }
                case 2:
                    {
                        return another.mDifficulty - this.mDifficulty;
                    }
                case 3:
                    {
                        return another.mAlt - this.mAlt;
                    }
                case 4:
                    {
                        return another.mExperience - this.mExperience;
                    }
                default:
                    {
                        return 0;
                    }
            }
        }

        /// <summary>
        /// Vergleicht nur die Namen zweier Items. 
        /// </summary>
        /// <param name="another">verglichenes Item</param>
        /// <returns></returns>
        public override bool Equals(Object another)
        {
            // Items without a name never equal anything; hashCode gives 0 for them.
            if (mName == null)
            {
                return false;
            }
            return mName.Equals(((TrackItem)another).mName);
        }

        public override int hashCode()
        {
            if (mName == null)
            {
                return 0;
            }
            return mName.hashCode();
        }
        #region System functions
        public override int GetHashCode()
        {
            return hashCode();
        }
        #endregion System functions

    }
}
