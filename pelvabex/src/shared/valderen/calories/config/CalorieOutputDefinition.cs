/*
 * Defines the fixed set of units a calorie figure can be shown in, from plain calories to food and
 * drink portions. Each unit carries a display name, a description, an image file, calories per
 * unit and a scale. convertCalories turns a calorie value into that unit. fromIndex and getAll map
 * stored type ids and selection lists back to these shared instances, with type ids 0 to 4
 * matching their positions in getAll.
 */
using shared.valderen.lang;
using shared.valderen.util;
using CollectionHelper = pelvabex.util.CollectionHelper;

namespace shared.valderen.calories.config
{
    public class CalorieOutputDefinition : java.lang.ObjectJava
    {

        /// <summary>
        /// Calories in one portion; each is the divisor in convertCalories for the definition built
        /// from it.
        /// </summary>
        public const int BierKalorien = 180;
        public const int ApfelsaftKalorien = 230;
        public const int SchnitzelKalorien = 322;
        public const int FrankfurterKalorien = 270;
        /// <summary>
        /// A factor of 1 and a scale of 1 make convertCalories return its input unchanged.
        /// </summary>
        public static CalorieOutputDefinition CALORIES = new CalorieOutputDefinition(0, StringTable.mValueCalo_Name, StringTable.mValueCalo_Desc, "statistic_cal.svg", 1, 1);
        
        public static CalorieOutputDefinition BEER = new CalorieOutputDefinition(1, StringTable.mValueBier_Name, StringTable.mValueBier_Desc, "ape.svg", BierKalorien, 10);
        
        public static CalorieOutputDefinition APPLE_JUICE = new CalorieOutputDefinition(2, StringTable.mValueApfelsaft_Name, StringTable.mValueApfelsaft_Desc, "ape.svg", ApfelsaftKalorien, 10);
        
        public static CalorieOutputDefinition SCHNITZEL = new CalorieOutputDefinition(3, StringTable.mValueSchnitzel_Name, StringTable.mValueSchnitzel_Desc, "ape.svg", SchnitzelKalorien, 10);
        
        public static CalorieOutputDefinition FRANKFURTER = new CalorieOutputDefinition(4, StringTable.mValueFrankfurter_Name, StringTable.mvalueFrankfurter_Desc, "ape.svg", FrankfurterKalorien, 10);

        public int mTypeId;
        public string mName;
        public string mDescription;
        public string mImageName;
        public double mCalorieFactor;
        public int mScale;

        internal CalorieOutputDefinition(int typeId, string name, string description, string image, double factor, int scale)
        {
            this.mTypeId = typeId;
            mName = name;
            mDescription = description;
            mImageName = image;
            mCalorieFactor = factor;
            mScale = scale;
        }

        public virtual int getTypeId()
        {
            return mTypeId;
        }

        public virtual string getName()
        {
            return mName;
        }

        public virtual string getDescription()
        {
            return mDescription;
        }

        public virtual string getImageName()
        {
            return mImageName;
        }

        public virtual int getScale()
        {
            return mScale;
        }

        /// <summary>
        /// Multiplies by the scale before dividing by calories per unit; for BEER, 540 calories
        /// give 10 * 540 / 180 = 30, which is ten times the three portions.
        /// </summary>
        public virtual double convertCalories(double cal)
        {
            return getScale() * cal / mCalorieFactor;
        }

        public static string[] getAllNames()
        {
            return CollectionHelper.toStringArray(getAll());
        }

        /// <summary>
        /// Searches by type id in getAll order; an id with no match, such as 9, falls back to
        /// CALORIES rather than null.
        /// </summary>
        public static CalorieOutputDefinition fromIndex(int index)
        {
            foreach (CalorieOutputDefinition c in getAll())
            {
                if (c.getTypeId() == index)
                {
                    return c;
                }
            }
            return CALORIES;
        }

        public override string ToString()
        {
            return mName;
        }

        /// <summary>
        /// Builds a new array on each call, so a caller may change it without affecting others.
        /// </summary>
        public static CalorieOutputDefinition[] getAll()
        {
            return new CalorieOutputDefinition[]{ CALORIES, BEER, APPLE_JUICE, SCHNITZEL, FRANKFURTER};
        }
    }
}
