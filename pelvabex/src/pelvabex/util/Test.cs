/*
 * Prints numbered test results to the console as fixed-width lines ending in OK or ERR. The
 * numbering uses a static counter shared by every caller. tprint formats one result and advances
 * the counter, and tstartsub prints an underlined section heading.
 */
using System;
using pelvabex.gui;
using java.util;
using java.lang;
using java.io;
using valderen.resource;

namespace pelvabex.util
{
	public class Test : java.lang.ObjectJava
	{
		public const int ERR = 0;
		public const int OK = 1;
		
		public const int mLineLength = 60; // max characters in a line
		public static int mTestCount;
		
		public static string formatNumber(int number, int len)
		{
			return padEx(new java.lang.Integer(number).ToString(), len, true, "                ");
		}
		
		/// <summary>
		/// Prints at most max_lenE characters, or up to the first newline if that comes earlier,
		/// padded to max_lenE. The first chunk gets the counter and status, and the rest recurses
		/// as continuation lines indented by six spaces. A 130-character text with limit 60 prints
		/// 60, then 60, then 10 characters plus 50 spaces.
		/// </summary>
		public static void printEx(int state, int cnt, string str, int max_lenE)
		{
			int max_len = max_lenE;
			// The trim also strips the newline that starts the remainder after a break at a
			// newline.
			str = str.trim();
			string padd = "";
			int nlIndex = str.indexOf('\n', 0);
			if (nlIndex >= 0 && nlIndex < max_len)
				max_len = nlIndex;
			int len = str.Length;
			if (len > max_len)
				len = max_len;
			if (len < max_lenE) {
				for (int i = len; i < max_lenE; i++) {
					padd = padd + " ";
				}
			}
			if (cnt == 0) {
				System.SystemJava.out2.print(" ");
				System.SystemJava.out2.print(formatNumber(mTestCount, 3) + ": " + str.substring(0, len) + padd);
				if (state == OK)
					System.SystemJava.out2.println(" OK");
				else
					System.SystemJava.out2.println(" ERR");
			} else {
				System.SystemJava.out2.println("      " + str.substring(0, len) + padd);
			}
			if (str.Length > max_len)
				printEx(state, cnt + 1, str.substring(max_len), max_lenE);
		}
		
		/// <summary>
		/// pad_str must have at least as many characters as len minus the text length. formatNumber
		/// passes 16 spaces, so formatNumber(7, 3) gives "  7".
		/// </summary>
		public static string padEx(string str, int len, bool left, string pad_str)
		{
			int diff = len - str.Length;
			if (diff > 0) {
				string padding = pad_str.substring(0, diff);
				if (left)
					return padding + str;
				else
					return str + padding;
			}
			return str;
		}
		
		public static void tprint(int result, string text)
		{
			printEx(result, 0, text, mLineLength);
			// The counter advances after printing, so the first result is numbered 0.
			mTestCount++;
		}
		
		public static void tprint(bool result, string text)
		{
			if (result)
				printEx(OK, 0, text, mLineLength);
			else
				printEx(ERR, 0, text, mLineLength);
			mTestCount++;
		}

		
		public static bool tstartsub(string text)
		{
			System.SystemJava.out2.println(" " + text);
			System.SystemJava.out2.print(" ");
			for (int i=0;i<text.Length;i++) {
				System.SystemJava.out2.print("-");
			}
			System.SystemJava.out2.println("");
			return true;
		}
	}
}
