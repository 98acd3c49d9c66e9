/*
 * Describes a kind of navigation instruction (id, name, description, image name, sound) and keeps
 * a registry of every instance. Each constructor call appends the new type to AllTypes and indexes
 * it by id in AllTypesById. getAll and getById therefore see a type as soon as it is built. Two
 * types can be linked as inverses of each other.
 */
using java.util;
using shared.valderen.util;
using shared.valderen.sound;

namespace shared.valderen.nav
{
    public class NavCommandType : java.lang.ObjectJava
    {
        public string mId;
        public string mName;
        public string mDescription;
        public string mNavImageName;
        public shared.valderen.sound.ISound mSound;
        /// <summary>
        /// The opposite type; the constructor keeps this link two-way.
        /// </summary>
        public NavCommandType mInvertedType;

        public static VectorNS<NavCommandType> AllTypes = new VectorNS<NavCommandType>();
        public static java.util.HashMap<string, NavCommandType> AllTypesById = new java.util.HashMap<string, NavCommandType>();

        public NavCommandType(string id, string name, string description, string navImageName, shared.valderen.sound.ISound sound, NavCommandType invertedType)
        {
            this.mId = id;
            this.mName = name;
            this.mDescription = description;
            this.mNavImageName = navImageName;
            this.mInvertedType = invertedType;

            // Passing an existing type as the inverse makes it point back at this one, replacing
            // any inverse it had before.
            if (this.mInvertedType != null)
            {// avoid double setting!!!
                this.mInvertedType.mInvertedType = this;
            }

            this.mSound = sound;

            AllTypes.addElement(this);
            // A second type with the same id replaces the earlier one in this map, while both
            // remain in AllTypes.
            AllTypesById.put(id, this);
        }

        public virtual string getId()
        {
            return this.mId;
        }

        public virtual string getName()
        {
            return this.mName;
        }

        public virtual string getNavImageName()
        {
            return this.mNavImageName;
        }

        public virtual ISound getSound()
        {
            return mSound;
        }

        public virtual NavCommandType getInverted()
        {
            return mInvertedType;
        }

        public static VectorNS<NavCommandType> getAll()
        {
            return AllTypes;
        }

        public static NavCommandType getById(string id)
        {
            return AllTypesById.get(id);
        }

        public virtual string getDescription()
        {
            return mDescription;
        }
    }
}
