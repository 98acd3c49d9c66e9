/*
 * Splits a search string at spaces and appends each pair of neighbouring tokens written together
 * without a space.
 */
using System;
using System.Text;
using java.util;

namespace shared.valderen.util
{
    public class SearchTokens : java.lang.ObjectJava
    {
        public string searchString;
        public string[] tokens;

        public SearchTokens(string searchString)
        {
            this.searchString = searchString;
            tokens = StringEx.split(searchString, " ");
        }

        public virtual string getSearchWithTokenCombinations()
        {
            java.lang.StringBuilder sb = new java.lang.StringBuilder();
            sb.append(searchString);
            // If the split gives new, york and city, the result is "new york city newyork
            // yorkcity"; with one token or none the loop is skipped and the string is returned as
            // it is.
            for (int i = 0; i < tokens.Length - 1; i++)
            {
                sb.append(" ").append(tokens[i]).append(tokens[i + 1]);
            }
            return sb.ToString();
        }
    }
}
