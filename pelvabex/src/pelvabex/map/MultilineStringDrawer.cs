using java.util;
using javax.microedition.lcdui;

namespace pelvabex.map
{
	/// <summary>
	/// A text broken into lines no wider than a maximal width (at spaces, or inside a word that
	/// alone is too wide; line breaks in the text are kept), drawn as a block of lines centred
	/// on x.
	/// </summary>
	public class MultilineStringDrawer : java.lang.ObjectJava
	{
		public Font mFont;
		public int mMaxWidth;
		public Vector<string> mLines = new Vector<string>();

		public MultilineStringDrawer(Font font, string text, int max_width)
		{
			mFont = font;
			mMaxWidth = max_width;
			if (text != null)
			{
				foreach (string paragraph in text.Split('\n'))
				{
					wrap(paragraph);
				}
			}
		}

		private void wrap(string paragraph)
		{
			string line = "";
			foreach (string word in paragraph.Split(' '))
			{
				string candidate = line.Length == 0 ? word : line + " " + word;
				if (mFont.stringWidth(candidate) <= mMaxWidth || line.Length == 0 && mFont.stringWidth(word) <= mMaxWidth)
				{
					line = candidate;
					continue;
				}
				if (line.Length > 0)
				{
					mLines.addElement(line);
				}
				line = word;
				// A word wider than the line is cut where it fills the line.
				while (line.Length > 1 && mFont.stringWidth(line) > mMaxWidth)
				{
					int n = line.Length - 1;
					while (n > 1 && mFont.stringWidth(line.Substring(0, n)) > mMaxWidth)
					{
						n--;
					}
					mLines.addElement(line.Substring(0, n));
					line = line.Substring(n);
				}
			}
			mLines.addElement(line);
		}

		public virtual int getLineCount()
		{
			return mLines.size();
		}

		public virtual int getHeight()
		{
			return mLines.size() * mFont.getHeight();
		}

		/// <summary>
		/// Draws the lines from y down (or up to y for a BOTTOM anchor), each centred on x; the
		/// horizontal part of the anchor is not used.
		/// </summary>
		public virtual void draw(Graphics g, int x, int y, int anchor)
		{
			g.setFont(mFont);
			int h = mFont.getHeight();
			if ((anchor & Graphics.BOTTOM) != 0)
			{
				y -= getHeight();
			}
			for (int i = 0; i < mLines.size(); i++)
			{
				g.drawString(mLines.elementAt(i), x, y + i * h, Graphics.TOP | Graphics.HCENTER);
			}
		}
	}
}
