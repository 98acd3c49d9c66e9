using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace dradevex
{
	/// <summary>
	/// An INI file ("[Section]" lines and "Key=Value" lines below them) read and written like the
	/// Windows profile calls do: names compare without case, every write goes to the file at once,
	/// a missing value reads as "" or 0.
	/// </summary>
	public class IniFile
	{
		private static readonly Encoding mEncoding = Encoding.GetEncoding(28591);
		private readonly string mPath;
		private readonly List<string> mLines = new List<string>();
		// False while the file on disk ends without a line break, so appending would join lines.
		private bool mCanAppend = true;

		public IniFile(string path)
		{
			mPath = path;
			if (File.Exists(path))
			{
				string text = File.ReadAllText(path, mEncoding);
				mLines.AddRange(text.Replace("\r\n", "\n").Split('\n'));
				if (mLines.Count > 0 && mLines[mLines.Count - 1] == "") mLines.RemoveAt(mLines.Count - 1);
				mCanAppend = text.Length == 0 || text.EndsWith("\n");
			}
		}

		public void IniWriteValue(string section, string key, string value)
		{
			int sectionLine = findSection(section);
			string line = key + "=" + value;
			if (sectionLine < 0)
			{
				append("[" + section + "]", line);
				return;
			}
			int end = sectionEnd(sectionLine);
			int keyLine = findKey(sectionLine, end, key);
			if (keyLine >= 0)
			{
				mLines[keyLine] = line;
				rewrite();
			}
			else if (end == mLines.Count)
			{
				append(line);
			}
			else
			{
				mLines.Insert(end, line);
				rewrite();
			}
		}

		public void IniWriteValueInt(string section, string key, int value)
		{
			IniWriteValue(section, key, value.ToString());
		}

		public string IniReadValue(string section, string key)
		{
			int sectionLine = findSection(section);
			if (sectionLine < 0) return "";
			int keyLine = findKey(sectionLine, sectionEnd(sectionLine), key);
			if (keyLine < 0) return "";
			string line = mLines[keyLine];
			string value = line.Substring(line.IndexOf('=') + 1).Trim();
			if (value.Length >= 2 && (value[0] == '"' || value[0] == '\'') && value[value.Length - 1] == value[0])
				value = value.Substring(1, value.Length - 2);
			return value;
		}

		/// <summary>
		/// The leading digits of the value; 0 when there are none.
		/// </summary>
		public int IniReadValueInt(string section, string key)
		{
			string value = IniReadValue(section, key);
			int len = 0;
			while (len < value.Length && (char.IsDigit(value[len]) || (len == 0 && value[0] == '-'))) len++;
			int result;
			return int.TryParse(value.Substring(0, len), out result) ? result : 0;
		}

		private int findSection(string section)
		{
			for (int i = 0; i < mLines.Count; i++)
			{
				string l = mLines[i].Trim();
				if (l.StartsWith("[") && l.EndsWith("]") && string.Equals(l.Substring(1, l.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase))
					return i;
			}
			return -1;
		}

		private int sectionEnd(int sectionLine)
		{
			int i = sectionLine + 1;
			while (i < mLines.Count && !mLines[i].TrimStart().StartsWith("[")) i++;
			// Blank lines before the next section stay there.
			while (i > sectionLine + 1 && mLines[i - 1].Trim() == "") i--;
			return i;
		}

		private int findKey(int sectionLine, int end, string key)
		{
			for (int i = sectionLine + 1; i < end; i++)
			{
				int eq = mLines[i].IndexOf('=');
				if (eq > 0 && string.Equals(mLines[i].Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
					return i;
			}
			return -1;
		}

		private void append(params string[] lines)
		{
			mLines.AddRange(lines);
			if (!mCanAppend)
			{
				rewrite();
				return;
			}
			File.AppendAllText(mPath, string.Join("\r\n", lines) + "\r\n", mEncoding);
		}

		private void rewrite()
		{
			File.WriteAllText(mPath, string.Join("\r\n", mLines) + "\r\n", mEncoding);
			mCanAppend = true;
		}
	}
}
