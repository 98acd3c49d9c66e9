/*
 * Unchecked exception for SVG parsing failures, built from a message, a cause, or both.
 */
using System;
using java.lang;

namespace shared.valderen.svg
{
	public partial class SVGParseException : RuntimeException
	{
		public SVGParseException(String s) : base(s)
		{
		}
		public SVGParseException(String s, Exception throwable) : base(s, throwable)
		{
		}
		public SVGParseException(Exception throwable) : base(throwable)
		{
		}
	}
}
