/*
 * Holds the inputs of a calorie calculation (sport type, gender, weight, fitness level and the
 * unit for the result) as public, writable fields. A new instance starts as hiking with plain
 * calorie output. Gender and fitness start null and weight starts at zero. Variants are made by
 * copying: withActivityType clones through cloneConfig instead of changing the receiver. Equals
 * and hashing let configurations act as keys, and neither looks at the output definition.
 */
namespace shared.valderen.calories.config
{
    public class CalorieCalculatorConfiguration : java.lang.ObjectJava
    {

        public SportActivityType mSportType;
        public Gender mGender;
        public CalorieOutputDefinition mOutput;
        public int mWeight;
        public FitnessLevel mFitness;

        // Init a Default Configuration for Methods without activity-specific configuration
        private void initMembers()
        {
            mSportType = SportActivityType.HIKING;
            mOutput = CalorieOutputDefinition.CALORIES;
        }
        
        /// <summary>
        /// Copies all five fields into a fresh instance; a field added to the class must also be
        /// copied here, or clones silently lose it.
        /// </summary>
        public virtual CalorieCalculatorConfiguration cloneConfig()
        {
            return new CalorieCalculatorConfiguration() {
			    mSportType = this.mSportType,
			    mGender = this.mGender,
			    mWeight = this.mWeight,
			    mFitness = this.mFitness,
			    mOutput = this.mOutput
			};
        }

        public virtual CalorieCalculatorConfiguration withActivityType(SportActivityType activityType)
        {
            // Returns the receiver itself when nothing would change, so the caller may get back a
            // shared object such as GLOBAL.
            if (activityType == null || activityType == mSportType)
            {
                return this;
            }
            CalorieCalculatorConfiguration clonedConfig = cloneConfig();
            clonedConfig.mSportType = activityType;
            return clonedConfig;
        }

        public override int hashCode()
        {
            // Uses only sport index and weight, both compared in areEqual, so equal configurations
            // hash alike; an index of 3 and a weight of 80 give 83.
            return mSportType.getIndex() ^ mWeight;
        }

        public override int GetHashCode()
        {
            return hashCode();
        }

        public override bool Equals(object other)
        {
            if (!(other is CalorieCalculatorConfiguration))
            {
                return false;
            }
            return CalorieCalculatorConfiguration.areEqual(this, (CalorieCalculatorConfiguration)other);
        }

        /// <summary>
        /// Configurations that differ only in mOutput count as equal here.
        /// </summary>
        public static bool areEqual(CalorieCalculatorConfiguration c1, CalorieCalculatorConfiguration c2)
        {
            if (c1.mSportType != c2.mSportType)
            {
                return false;
            }
            if (c1.mGender != c2.mGender)
            {
                return false;
            }
            if (c1.mWeight != c2.mWeight)
            {
                return false;
            }
            if (c1.mFitness != c2.mFitness)
            {
                return false;
            }
            return true;
        }
        
        
        public CalorieCalculatorConfiguration()
        {
            initMembers();
        }

        /// <summary>
        /// Shared default instance; its fields are public, so a write to them is seen by every
        /// holder of GLOBAL.
        /// </summary>
        public static CalorieCalculatorConfiguration GLOBAL = new CalorieCalculatorConfiguration();
    }
}
