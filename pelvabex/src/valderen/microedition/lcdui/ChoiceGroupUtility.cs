/*
 * Helpers for a ChoiceGroup: finding an item by its text, and saving or restoring its selection as
 * one string through PropertyManagerMe. The saved string is either 'F' followed by a '1' or '0'
 * for each item, or 'I' followed by one selected index. getFlagsPropertys writes this form and
 * setFlagsPropertys reads it back.
 */
namespace valderen.microedition.lcdui
{
	using System;
	using javax.microedition.lcdui;
	
	
	
	public class ChoiceGroupUtility:java.lang.ObjectJava
	{
		
		/// <summary>
		/// Returns the first index whose text equals str exactly, or -1 when no item matches.
		/// </summary>
		public static int getIndexFromString(ChoiceGroup cg, string str)
		{
			int size = cg.size();
			for (int i = 0; i < size; i++)
			{
				string curStr = cg.getString(i);
				if (curStr.Equals(str))
				{
					return i;
				}
			}
			return - 1;
		}
		
		
		
		/// <summary>
		/// Stores nothing for an empty group; a failing store is printed and then ignored.
		/// </summary>
		public static void  storePropertys(ChoiceGroup cg, string property)
		{
			string bool_params = getFlagsPropertys(cg);
			if (bool_params != null)
			{
				try
				{
					pelvabex.util.PropertyManagerMe.getInstance().setProperty(property, bool_params);
				}
				catch (System.Exception e)
				{
					System.ExceptionEx.printStackTrace(e);
				}
			}
		}
		
		/// <summary>
		/// A missing property leaves the group as it is; errors are printed, not rethrown.
		/// </summary>
		public static void loadPropertys(ChoiceGroup cg, string property)
		{
			try
			{
				string bool_params = pelvabex.util.PropertyManagerMe.getInstance().getProperty(property);
				if (bool_params != null)
				{
					setFlagsPropertys(cg, bool_params);
				}
			}
			catch (System.Exception e)
			{
				System.ExceptionEx.printStackTrace(e);
			}
		}
		
		public static void  setFlagsPropertys(ChoiceGroup cg, string bool_params)
		{
			// Strings shorter than 2 chars, or starting with any letter other than 'F' or 'I', are
			// ignored.
			if (bool_params.Length >= 2)
			{
				char mark = bool_params[0];
				if (mark == 'F')
				{
					if (cg.size() > 0)
					{
						bool[] bools = new bool[cg.size()];
						// Char i describes item i-1. Only '1' selects an item, chars past the item
						// count are skipped, and items with no char stay unselected. For example,
						// "F101" on three items selects the first and the third.
						for (int i = 1; i < bool_params.Length; i++)
						{
							int index = i - 1;
							if (index < cg.size())
							{
								char c = bool_params[i];
								bools[index] = c == '1';
							}
						}
						cg.setSelectedFlags(bools);
					}
				}
				else if (mark == 'I')
				{
					int index = pelvabex.util.StringHelper.str2int(System.StringEx.substring(bool_params, 1));
					
					cg.setSelectedIndex(index, true);
				}
			}
		}
		
		public static string getFlagsPropertys(ChoiceGroup cg)
		{
			if (cg.size() > 0)
			{
				bool[] bools = new bool[cg.size()];
				// getSelectedFlags returns how many items are selected; when none are, the string
				// falls back to the single selected index, such as "I2".
				int len = cg.getSelectedFlags(bools);
				java.lang.StringBuffer b = new java.lang.StringBuffer();
				if (len > 0)
				{
					b.append('F');
					for (int i = 0; i < cg.size(); i++)
					{
						// With three items and only the second checked, this produces "F010".
						b.append(bools[i]?'1':'0');
					}
				}
				else
				{
					b.append("I" + cg.getSelectedIndex());
				}
				return b.ToString();
			}
			return null;
		}
	}
}
