/*
 * Turns user text into map names of at most MaxMapNameLength characters. validateMapName rewrites
 * the name one character at a time and shortens long results, first at word boundaries and then by
 * keeping the tail. It reports whether anything counted as a change. generateMapNameSuggestion
 * shortens runs of zeros before it calls validateMapName, and replaceSonderzeichen is a separate
 * one-to-one character substitution.
 */
using System;
using System.Linq;
using System.Text;

namespace dradevex
{
    public class NameValidator
    {
        public const int MaxMapNameLength = 25;

        /// <summary>
        /// Maps a fixed set of seven character codes to one letter each and copies every other
        /// character unchanged, so the output always has the same length as the input.
        /// </summary>
        public static string replaceSonderzeichen(string name)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in name)
            {
                if (c == (char)0xD6) sb.Append('O');
                else if (c == (char)0xF6) sb.Append('o');
                else if (c == (char)0xDC) sb.Append('U');
                else if (c == (char)0xFC) sb.Append('u');
                else if (c == (char)0xC4) sb.Append('A');
                else if (c == (char)0xE4) sb.Append('a');
                else if (c == (char)0xDF) sb.Append('s');
                else sb.Append(c);
            }

            return sb.ToString();
        }

        public static bool generateMapNameSuggestion(string map_name, ref string adapted_map_name)
        {
            // The ".000" replacement must run first. "Map.000" becomes "MapT"; in the other order
            // it would become "Map.T" and then "Map_T" in validation.
            map_name = map_name.Replace(".000", "T");
            map_name = map_name.Replace("000", "T");
            return NameValidator.validateMapName(map_name, ref adapted_map_name);
        }


        /// <summary>
        /// Only umlaut and ß expansions, dropped characters and shortening count as errors; ':'
        /// becoming "zu" and '.' becoming '_' don't. Example: "Straße: 1" gives "Strassezu 1" with
        /// one error, so the result is false. An empty name gives "" and true.
        /// </summary>
        public static bool validateMapName(string map_name, ref string adapted_map_name)
        {
            StringBuilder sb = new StringBuilder();
            int errors = 0;
            for (int i = 0; i < map_name.Length; i++)
            {
                if (map_name[i] == 'Ü')
                {
                    sb.Append("Ue");
                    errors++;
                }
                else if (map_name[i] == 'ü')
                {
                    sb.Append("ue");
                    errors++;
                }
                else if (map_name[i] == 'Ö')
                {
                    sb.Append("Oe");
                    errors++;
                }
                else if (map_name[i] == 'ö')
                {
                    sb.Append("oe");
                    errors++;
                }
                else if (map_name[i] == 'Ä')
                {
                    sb.Append("Ae");
                    errors++;
                }
                else if (map_name[i] == 'ä')
                {
                    sb.Append("ae");
                    errors++;
                }
                else if (map_name[i] == 'ß')
                {
                    sb.Append("ss");
                    errors++;
                }
                else if (map_name[i] == ' ')
                {
                    sb.Append(" ");
                }
                else if (map_name[i] == ':')
                {
                    sb.Append("zu");
                }
                else if (map_name[i] == '.')
                {
                    sb.Append("_");
                }
                else
                {
                    bool added = false;
                    if ('A' <= map_name[i] && map_name[i] <= 'Z')
                    {
                        added = true;
                    }
                    else if ('a' <= map_name[i] && map_name[i] <= 'z')
                    {
                        added = true;
                    }
                    else if ('0' <= map_name[i] && map_name[i] <= '9')
                    {
                        added = true;
                    }
                    else if (map_name[i] == '_')
                    {
                        added = true;
                    }

                    if (added)
                    {
                        sb.Append(map_name[i]);
                    }
                    else
                    {
                        // Every character outside A–Z, a–z, 0–9, '_' and the cases above is
                        // dropped, so the adapted name can come out shorter.
                        errors++;
                    }
                }
            }
            adapted_map_name = sb.ToString();
            if (adapted_map_name.Length > MaxMapNameLength)
            {
                // Trimming keeps whole words from the end of the name. It also removes leading
                // spaces and collapses repeated spaces, because empty split entries are removed.
                adapted_map_name = LimitStringLengthOnWord(adapted_map_name);
                errors++;
            }
            // Still too long only when the last word alone is longer than the limit. For example,
            // a single 30-character word keeps its last 25 characters.
            if (adapted_map_name.Length > MaxMapNameLength)
            {
                int len = adapted_map_name.Length;
                adapted_map_name = (adapted_map_name.Substring(len - MaxMapNameLength));
                errors++;
            }

            return (errors == 0);
        }

        /// <summary>
        /// Starts from the last word and prepends earlier words while the total with separating
        /// spaces stays within the limit. Example: "alpha1234x beta123456 gamma12345" (32 chars)
        /// gives "beta123456 gamma12345" (21 chars), because adding "alpha1234x" would make 32.
        /// </summary>
        private static string LimitStringLengthOnWord(string adapted_map_name)
        {
            //search upto the front word boundary as possible without exeeding the limit
            string[] words = adapted_map_name.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);


            string result = words.Last();
            for (int i = words.Length - 2; i >= 0; i--)
            {
                string word = words[i];
                if (result.Length + word.Length + 1 > MaxMapNameLength)
                    break;
                result = word + " " + result;
            }
            return result;
        }

    }
}
