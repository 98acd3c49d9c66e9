/*
 * Supplies a fixed drop-down list of strings for a property editor. It reports that standard
 * values exist and are exclusive, and it returns the list passed to the constructor.
 */
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace dradevex
{
    public class MultiValueStringConverter : StringConverter
    {
        private ArrayList mValues;

        public MultiValueStringConverter(ArrayList values)
        {
            mValues = values;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Exclusive means the user can only choose from the list and can't type other text.
            return true;
        }


        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(mValues);
        }
    }
}
