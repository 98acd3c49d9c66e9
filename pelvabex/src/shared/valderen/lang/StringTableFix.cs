/*
 * Holds constants for the German sharp s and the upper- and lowercase umlauts, a membership test
 * for those characters, two name strings and lowercase boolean text.
 */
using java.lang;
using shared.valderen.util;
using System;

namespace shared.valderen.lang
{
    public class StringTableFix : ObjectJava
    {
        public const char mSs = 'ß';
        public const char mAe = 'Ä';
        public const char mae = 'ä';
        public const char mOe = 'Ö';
        public const char moe = 'ö';
        public const char mUe = 'Ü';
        public const char mue = 'ü';

        /// <summary>
        /// Matches against exactly the seven character constants above, so 'ß' also returns true
        /// despite not being an umlaut; for example 'ä' gives true and plain 'a' gives false.
        /// </summary>
        public static bool isUmlaut(char ch)
        {
            switch (ch)
            {
                case mSs:
                    return true;
                case mAe:
                    return true;
                case mae:
                    return true;
                case mOe:
                    return true;
                case moe:
                    return true;
                case mUe:
                    return true;
                case mue:
                    return true;
                default:
                    return false;
            }
        }

        public const string mApemapProName = "ape@map Pro";
        public const string mApemapProNameShort = "ape@map Pro";
        /// <summary>
        /// Lowercase boolean words, the same text that bool.ToString() yields lowercased.
        /// </summary>
        public const String mTrue = "true";
        public const String mFalse = "false";
    };
};
