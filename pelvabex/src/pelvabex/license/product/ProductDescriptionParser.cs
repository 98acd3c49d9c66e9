/*
 * Splits a product description at the first "\nLizenz:" marker into description text and licence
 * text, and adds both to a form, with the licence conditions first in a collapsible group.
 */
namespace pelvabex.license.product {
	using CollapsibleItemGroup = shared.valderen.microedition.lcdui.CollapsibleItemGroup;
	using StringTable = shared.valderen.lang.StringTable;
	using StringHelper = shared.valderen.util.StringHelper;
	using Item = javax.microedition.lcdui.Item;
	using FormLegacy = javax.microedition.lcdui.FormLegacy;
	using Spacer = javax.microedition.lcdui.Spacer;
	using StringItem = javax.microedition.lcdui.StringItem;
	public class ProductDescriptionParser : java.lang.ObjectJava {
		public string description;
		public string licenseInfo;
		public string LICENSE_START_TOKEN = "\nLizenz:";
		public ProductDescriptionParser(string description) {
			parse(description);
		}
		public virtual string getDescription() {
			return description;
		}
		public virtual string getLicenseInfo() {
			return licenseInfo;
		}
		public virtual void addToForm(FormLegacy target) {
			addLicenseConditions(target);
			target.append(new Spacer(StringTable.mProductInfo));
			target.append(new StringItem(null, description != null ? description : ""));
		}
		public virtual void addLicenseConditions(FormLegacy target) {
			if (licenseInfo == null) {
				return;
			}
			new CollapsibleItemGroup("Lizenz Bedingungen", new Item[] { new StringItem(null, licenseInfo != null ? licenseInfo : "") }).addToForm(target);
		}
		public virtual void parse(string str) {
			// Example: "Text\n\nLizenz: MIT\n" finds the marker at index 5, giving description
			// "Text" and, after skipping the marker plus one more character, licence "MIT".
			// Without a marker the whole string is the description and licenseInfo stays null.
			int licenseIdx = str.IndexOf(LICENSE_START_TOKEN);
			if (licenseIdx < 0) {
				description = str;
				return;
			}
			description = removeEmptyLinesAtEnd(str.Substring(0, licenseIdx));
			licenseInfo = removeEmptyLinesAtEnd(str.Substring(licenseIdx + LICENSE_START_TOKEN.Length + 1));
		}
		public virtual string removeEmptyLinesAtEnd(string str) {
			// Only \n is stripped, so a trailing \r or space stops the loop.
			while (System.StringEx.endsWith(str, "\n")) {
				str = str.Substring(0, str.Length - 1);
			}
			return str;
		}
	}
}
