/*
 * Reads bytes as text where plain bytes pass through unchanged, and one particular lead byte
 * followed by one of seven listed second bytes becomes a single letter: the umlaut letters and ß,
 * as getStringUtf8 shows. read() pulls bytes straight from the wrapped stream, and the buffered
 * read is built on it one char at a time. getStringUtf8 and getBytesUtf8 apply the same seven byte
 * pairs to whole arrays, one in each direction. A lead byte followed by any unlisted byte turns
 * into a space.
 */
namespace pelvabex.io
{
	using System;
	using java.io;
	public class InputStreamReaderUtf8 : java.io.InputStreamReader
	{
		
		/// <summary>
		/// The same stream handed to the base reader; the read overrides draw from it directly, so
		/// the base reader's own decoding is not used by them.
		/// </summary>
		public java.io.InputStream mIstr;
		
		
		public InputStreamReaderUtf8(java.io.InputStream istr) : base(istr)
		{
			mIstr = istr;
		}
		
		public override int read()
		{
			// Each call consumes one byte, or two when the lead byte is seen; end of stream gives
			// -1.
			int firstByte = mIstr.read();
			
			if (firstByte < 0)
			{
				return - 1;
			}
			
			byte curByte = (byte) firstByte;
			if (curByte == System.NumberHelper.castToByte(-61))
			{
				// If the stream ends right after the lead byte, that byte is dropped and -1 is
				// returned.
				firstByte = mIstr.read();
				if (firstByte < 0)
				{
					return - 1;
				}
				curByte = (byte) firstByte;
				if (curByte == System.NumberHelper.castToByte(-124))
				{
					return 196;
				}
				if (curByte == System.NumberHelper.castToByte(-92))
				{
					return 228;
				}
				if (curByte == System.NumberHelper.castToByte(-106))
				{
					return 214;
				}
				if (curByte == System.NumberHelper.castToByte(-74))
				{
					return 246;
				}
				if (curByte == System.NumberHelper.castToByte(-100))
				{
					return 220;
				}
				if (curByte == System.NumberHelper.castToByte(-68))
				{
					return 252;
				}
				if (curByte == System.NumberHelper.castToByte(-97))
				{
					return 223;
				}
				// A lead byte followed by any unlisted byte yields a space (32), and both bytes
				// have been consumed.
				return 32;
			}
			// Any other byte is returned unchanged, as a value from 0 to 255.
			return firstByte;
		}
		
		/// <summary>
		/// Fills cbuf from off with up to len chars, calling read() once per char. A result of 0 or
		/// below stops the loop, so a zero byte ends the batch just as end of stream does, and that
		/// byte is not stored. Returns the count, or -1 when nothing was stored.
		/// </summary>
		public override int read(char[] cbuf, int off, int len)
		{
			int count = 0;
			for (int i = 0; i < len; i++)
			{
				int getChar = read();
				if (getChar <= 0)
				{
					break;
				}
				cbuf[off + i] = (char) getChar;
				count++;
			}
			if (count <= 0)
			{
				return - 1;
			}
			return count;
		}
		
		public static string getStringUtf8(byte[] data)
		{
			java.lang.StringBuffer buffer = new java.lang.StringBuffer();
			// Works on a whole array with no stream. Bytes 1 to 127 map to the same char, the
			// seven pairs map to the letters below, and a zero byte or any other byte becomes a
			// space.
			for (int i = 0; i < data.Length; i++)
			{
				
				byte curByte = data[i];
				
				if (curByte > 0 && curByte <= 127)
				{
					buffer.append((char) curByte);
				}
				else if (curByte == System.NumberHelper.castToByte(-61))
				{
					
					// Zwei Byte -> Ä ... usw
					i++;
					
					// A lead byte as the last element is dropped, and the text built so far is
					// returned.
					if (i >= data.Length)
					{
						return buffer.ToString();
					}
					
					byte nextByte = data[i];
					
					if (nextByte == System.NumberHelper.castToByte(-124))
					{
						buffer.append('Ä');
					}
					else if (nextByte == System.NumberHelper.castToByte(-92))
					{
						buffer.append('ä');
					}
					else if (nextByte == System.NumberHelper.castToByte(-106))
					{
						buffer.append('Ö');
					}
					else if (nextByte == System.NumberHelper.castToByte(-74))
					{
						buffer.append('ö');
					}
					else if (nextByte == System.NumberHelper.castToByte(-100))
					{
						buffer.append('Ü');
					}
					else if (nextByte == System.NumberHelper.castToByte(-68))
					{
						buffer.append('ü');
					}
					else if (nextByte == System.NumberHelper.castToByte(-97))
					{
						buffer.append('ß');
					}
					else
					{
						buffer.append(' ');
					}
				}
				else
				{
					buffer.append(' ');
				}
			}
			return buffer.ToString();
		}
		
		/// <summary>
		/// Applies the reverse mapping. Chars 1 to 127 become one byte each, the seven letters
		/// become their byte pair, and every other char, including char 0, becomes a single space
		/// byte.
		/// </summary>
		public static byte[] getBytesUtf8(string str)
		{
			// Sized for the worst case of two bytes per char, then trimmed by the copy at the end.
			// For example, "a" followed by char 196 fills 3 of the 4 bytes, so a 3-byte array is
			// returned.
			byte[] res = new byte[System.StringEx.Length(str) * 2];
			int len = System.StringEx.Length(str);
			int cnt = 0;
			for (int i = 0; i < len; i++)
			{
				char c = str[i];
				byte b = (byte) c;
				if (c > 0 && c <= 127)
				{
					res[cnt] = (byte) b;
					cnt++;
				}
				else if (c == 196)
				{
					res[cnt] = System.NumberHelper.castToByte(-61);
					res[cnt + 1] = System.NumberHelper.castToByte(-124);
					cnt += 2;
				}
				else if (c == 228)
				{
					res[cnt] = System.NumberHelper.castToByte(-61);
					res[cnt + 1] = System.NumberHelper.castToByte(-92);
					cnt += 2;
				}
				else if (c == 214)
				{
					res[cnt] = System.NumberHelper.castToByte(-61);
					res[cnt + 1] = System.NumberHelper.castToByte(-106);
					cnt += 2;
				}
				else if (c == 246)
				{
					res[cnt] = System.NumberHelper.castToByte(-61);
					res[cnt + 1] = System.NumberHelper.castToByte(-74);
					cnt += 2;
				}
				else if (c == 220)
				{
					res[cnt] = System.NumberHelper.castToByte(-61);
					res[cnt + 1] = System.NumberHelper.castToByte(-100);
					cnt += 2;
				}
				else if (c == 252)
				{
					res[cnt] = System.NumberHelper.castToByte(-61);
					res[cnt + 1] = System.NumberHelper.castToByte(-68);
					cnt += 2;
				}
				else if (c == 223)
				{
					res[cnt] = System.NumberHelper.castToByte(-61);
					res[cnt + 1] = System.NumberHelper.castToByte(-97);
					cnt += 2;
				}
				else
				{
					res[cnt] = 32;
					cnt++;
				}
			}
			// Copies only the cnt bytes actually written.
			byte[] resCut = new byte[cnt];
			for (int i = 0; i < resCut.Length; i++)
			{
				resCut[i] = res[i];
			}
			return resCut;
		}
	}
}
