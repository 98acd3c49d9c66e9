/*
 * Builds form items whose label sits on its own line. On phones with flag 8 set, choice groups get
 * layout 5, and append splits off their label into a separate StringItem placed before them.
 */
using System;
using java.lang;
using System.Xml.Serialization;
using javax.microedition.lcdui;
using java.io;
using pelvabex.apps.common;


namespace pelvabex.gui
{
	public class ItemFactory : ObjectJava
	{
		public static ChoiceGroup createChoiceGroupWithLineBreak(String label, int mode, String[] items, Image[] items_images)
		{

			if (PhoneInfo.getPhone().IsFlagSet(8))
				 return createChoiceGroupWithLineBreakSamsungTouch( label,  mode,  items,  items_images);

   			return new ChoiceGroup(label, mode, items, items_images);
		}

		public static void append(FormLegacy form, Item item)
		{
			string a=item.getLabel();

			// Only choice groups given layout 5 are split; other items are appended unchanged.
			if (a != null && item is ChoiceGroup)
			if (((ChoiceGroup)item).getLayout() == 5)
			{
				form.append(new StringItem(a,""));
				item.setLayout(2);
				item.setLabel("");
			}

     		form.append(item);

		}
		public static TextField createTextFieldWithLineBreak(String label, String txt, int len, int mode)
		{
            // A null label stays null, so no stray line break is added.
            return new TextField(label!=null? label+'\n' : label, txt, len, mode);
		}

		public static ChoiceGroup createChoiceGroupWithLineBreakSamsungTouch(String label, int mode, String[] items, Image[] items_images)
		{
			String[] c=new String[items.Length];

			for (int i=0; i<c.Length; i++)
			{
               c[i]=items[i] + "                     ";
               // The 21 padding spaces make every entry at least 20 characters before cutting, so
               // "Settings" becomes "Settings" plus 12 spaces, and longer entries are cut to 20.
               c[i]=c[i].substring(0, 20);
			}
			
			ChoiceGroup theChoiceGroup = new ChoiceGroup("+"+label, mode, c, items_images);
            theChoiceGroup.setLayout(5);
            return theChoiceGroup;
		}

	}
}
