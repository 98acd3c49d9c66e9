/*
 * Stores a ticker's text. setString replaces it and getString returns the latest value; nothing
 * here draws it.
 */
using System;

namespace javax.microedition.lcdui
{
    public class Ticker : java.lang.ObjectJava
    {
        private String tickerText;

        public Ticker(String str)
        {
            tickerText = str;
        }

        public virtual void setString(String str)
        {
		    tickerText = str;
	    }

        public virtual String getString()
        {
            return tickerText;
        }
    }
}
