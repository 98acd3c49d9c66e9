/*
 * Exception whose message is built by substituting parameters into an error template through
 * StringHelper.replaceVariables; the single-string constructor uses the text as the message
 * unchanged.
 */
using System;
namespace pelvabex
{
	namespace util
	{
        using java.lang;

        public class WmException : System.Exception
        {
            public WmException(string errorstr, string[] params2)
                : base(StringHelper.replaceVariables(errorstr, params2))
            {
            }

            public WmException(string errorstr, string param)
                : base(StringHelper.replaceVariables(errorstr, new string[] { param }))
            {
            }

            public WmException(string errorstr)
                : base(errorstr)
            {
            }
        } //class
    } //package
} //package
