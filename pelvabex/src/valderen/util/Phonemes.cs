/*
 * Turns place names into a rough phonetic key and scores how alike two names are. fromString
 * lowercases, turns separators into spaces, maps several inn words to one, strips accents and
 * collapses spelling variants through a long ordered chain of replacements, then drops a trailing
 * parenthesized suffix. similarity strips spaces, builds keys for both names, removes the key of
 * the inn word and scores by shared leading and trailing characters measured against the longer
 * key.
 */
using java.lang;
using java.util;

namespace valderen.util
{
 public class Phonemes : java.lang.ObjectJava
 {    
   public static int c;

   /// <summary>
   /// Hyphen, dot, slash and apostrophe each become a space; null is returned as is.
   /// </summary>
   public static string consolidateWhiteSpaceChars(string str)
   {
     if(str != null)
     {
       str = StringEx.replace(str, '-', ' ');
       str = StringEx.replace(str, '.', ' ');
       str = StringEx.replace(str, '/', ' ');
       str = StringEx.replace(str, '\'', ' ');
     }
     return str;
   }

   public static string consolidateAndStripWhiteSpaceChars(string str)
   {
     if(str != null)
     {
       str = consolidateWhiteSpaceChars(str);
       // Then removes every space, so "St.-Johann" becomes "StJohann".
       str = StringEx.replaceAll(str, " ", "");
     }
     return str;
   }

   public static string fromString(string str)
   {
     string result = str;

     // Null or empty input is returned unchanged.
     if(str != null && StringEx.Length(str) > 0)
     {
       result = StringEx.toLowerCase(result);
       result = consolidateWhiteSpaceChars(result);

       // replace ` and '
       result = StringEx.replaceAll(result, "`", "");
       result = StringEx.replaceAll(result, "'", "");
       result = StringEx.replaceAll(result, "hütte", "alm");

       // map gasthof, wirtshof and restaurant to gasthaus
       result = StringEx.replace(result, "gasthof", "gasthaus");
       result = StringEx.replace(result, "wirtshaus", "gasthaus");
       result = StringEx.replace(result, "restaurant", "gasthaus");

       result = StringEx.replace(result, 'à', 'a');
       result = StringEx.replace(result, 'á', 'a');
       result = StringEx.replace(result, 'é', 'e');
       result = StringEx.replace(result, 'ó', 'o');
       result = StringEx.replace(result, 'ú', 'u');

       result = StringEx.replace(result, 'č', 'c');
       result = StringEx.replace(result, 'ç', 'c');

       result = StringEx.replace(result, 'ś', 's');

       result = StringEx.replace(result, 'ż', 'z');

       // have to keep this order
       result = StringEx.replaceAll(result, "sankt ", "st ");
       result = StringEx.replaceAll(result, "saint ", "st ");
       result = StringEx.replaceAll(result, "st. ", "st ");

       result = StringEx.replaceAll(result, "äu", "eu");
       result = StringEx.replaceAll(result, "oi", "eu");
       result = StringEx.replaceAll(result, "oy", "eu");

       result = StringEx.replace(result, 'ž', 'z');
       result = StringEx.replaceAll(result, "zz", "z");
       // Doubled z is collapsed before z turns into ts, so "pizza" becomes "piza" and then
       // "pitsa".
       result = StringEx.replaceAll(result, "z", "ts");

       // Every d becomes t, so the later "tt" collapse also catches former "dt" and "dd": "stadt"
       // becomes "statt", then "stat".
       result = StringEx.replace(result, 'd', 't');
       result = StringEx.replace(result, "dt", "t");

       result = StringEx.replaceAll(result, "th", "t");
       result = StringEx.replaceAll(result, "tt", "t");
       result = StringEx.replaceAll(result, "nn", "n");

       result = StringEx.replace(result, 'š', 's');
       result = StringEx.replace(result, 'ß', 's');
       result = StringEx.replaceAll(result, "sch", "s");
       result = StringEx.replaceAll(result, "sh", "s");
       result = StringEx.replaceAll(result, "ss", "s");

       result = StringEx.replaceAll(result, "ah", "a");
       result = StringEx.replaceAll(result, "aa", "a");
       result = StringEx.replaceAll(result, "rh", "r");
       result = StringEx.replaceAll(result, "rr", "r");
       result = StringEx.replaceAll(result, "el", "l");
       result = StringEx.replaceAll(result, "ll", "l");
       result = StringEx.replaceAll(result, "öh", "ö");

       result = StringEx.replace(result, 'v', 'f');
       result = StringEx.replaceAll(result, "ph", "f");
       result = StringEx.replaceAll(result, "ff", "f");

       result = StringEx.replaceAll(result, "gh", "g");
       result = StringEx.replaceAll(result, "gg", "g");
       // gh and gg are collapsed first, then g becomes k so g, ck and kk spellings all end as one
       // k.
       result = StringEx.replace(result, 'g', 'k');
       result = StringEx.replaceAll(result, "ck", "k");
       result = StringEx.replaceAll(result, "kk", "k");
       result = StringEx.replaceAll(result, "mm", "m");
       result = StringEx.replaceAll(result, "bb", "b");

       // b becomes p after bb is collapsed, and the pp collapse that follows merges bp and pb too.
       result = StringEx.replace(result, 'b', 'p');
       result = StringEx.replaceAll(result, "pp", "p");

       // Maps ei to ai so both spellings of that sound meet.
       result = StringEx.replaceAll(result, "ei", "ai");
       result = StringEx.replaceAll(result, "ieh", "i");
       result = StringEx.replaceAll(result, "ie", "i");
       result = StringEx.replaceAll(result, "ih", "i");
       // y becomes i only after the ie and ih merges, then any doubled i is collapsed.
       result = StringEx.replace(result, 'y', 'i');
       result = StringEx.replaceAll(result, "ii", "i");

       result = StringEx.replaceAll(result, "eh", "e");
       result = StringEx.replaceAll(result, "ee", "e");

       result = StringEx.replaceAll(result, "uh", "u");
       result = StringEx.replaceAll(result, "ou", "u");
       result = StringEx.replaceAll(result, "uu", "u");

       result = StringEx.replaceAll(result, "üh", "ü");

       result = StringEx.replaceAll(result, "eau", "o");
       result = StringEx.replaceAll(result, "oh", "o");
       result = StringEx.replaceAll(result, "oo", "o");

       result = StringEx.replaceAll(result, "x", "ks");
       result = StringEx.replaceAll(result, "ff", "f");
       result = StringEx.replaceAll(result, "qu", "q");
       result = StringEx.replaceAll(result, "wh", "w");

       // Only a last '(' after the first character whose ')' is the final character is cut, with
       // the rest trimmed: "alm (ost)" becomes "alm".
       int pos1 = StringEx.lastIndexOf(result, '(');
       if(pos1 > 0)
       {
         int pos2 = StringEx.indexOf(result, ')', pos1);
         if(pos2 == StringEx.Length(result) - 1)
         {
           result = StringEx.trim(StringEx.substring(result, 0, pos1));
         }
       }
     }

     return result;
   }

   public static double similarity(string name1, string name2)
   {
     double result = 0;

     if(name1 == null || name2 == null)
     {
       // Two nulls score 1.0; one null scores 0.0.
       result = (name1 == name2) ? 1.0 : 0.0;
     }
     else
     {
       // If either name starts with "{o" the score stays 0.
       if( !StringEx.startsWith(name1, "{o")
         && !StringEx.startsWith(name2, "{o"))
       {
         string name1_phonemized = fromString(Phonemes.consolidateAndStripWhiteSpaceChars(name1));
         string name2_phonemized = fromString(Phonemes.consolidateAndStripWhiteSpaceChars(name2));

         // drop the phonemized "gasthaus" so it does not dominate the match
         name1_phonemized = StringEx.replaceAll(name1_phonemized, "kastaus", "");
         name2_phonemized = StringEx.replaceAll(name2_phonemized, "kastaus", "");
       
         // count equal first letters
         int headCnt = 0;
         for (; headCnt < StringEx.Length(name1_phonemized) && headCnt < StringEx.Length(name2_phonemized); headCnt++)
         {
           if (StringEx.charAt(name1_phonemized, headCnt) != StringEx.charAt(name2_phonemized, headCnt))
           {
             break;
           }
         }
     
         // count equal trailing letters
         int tailCnt1 = StringEx.Length(name1_phonemized) - 1;
         int tailCnt2 = StringEx.Length(name2_phonemized) - 1;
     
         // The tail scan stops before reaching headCnt in either key, so no character is counted
         // in both head and tail.
         for (; tailCnt1 >= headCnt && tailCnt2>= headCnt; tailCnt1--, tailCnt2--)
         {
           if (StringEx.charAt(name1_phonemized, tailCnt1) != StringEx.charAt(name2_phonemized, tailCnt2))
           {
             break;
           }
         }
         // Matched tail length, taken from how far the index into the first key moved back.
         int tailCnt = (StringEx.Length(name1_phonemized) - 1) - tailCnt1;
     
         // count equal letters
         int cnt = headCnt + tailCnt;
         double maxLength = MathJava.max(StringEx.Length(name1_phonemized), StringEx.Length(name2_phonemized));
         double diff = maxLength - cnt;

         // Score is the share of the longer key covered by matching head and tail: "alm" against
         // "alp" gives head 2, tail 0, length 3, so 1 - 1/3 ≈ 0.667; two empty keys score 1.0.
         result = (maxLength > 0) ? (1 - diff/maxLength) : 1.0;
       }
     }

     return result;
   }
 }
}
