/*
 * Exception whose message comes from StringHelper.replaceVariables filling errorstr with the given
 * parameters. The single-parameter form wraps its parameter in a one-element array.
 */
using System;

namespace shared.valderen.util
{
    public class WmException : System.Exception
    {
        public WmException(string errorstr, string[] params2) : base(StringHelper.replaceVariables(errorstr, params2))
        {
        }

        public WmException(string errorstr, string param) : base(StringHelper.replaceVariables(errorstr, new string[]{param}))
        {
        }

        public WmException(string errorstr) : base(errorstr)
        {
        }
    }
}
