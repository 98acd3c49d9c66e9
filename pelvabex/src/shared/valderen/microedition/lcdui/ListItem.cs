/*
 * Data record for one list entry: its text, icons, description, rating, difficulty and display
 * flags, plus public fields such as parent, commands, tag and position that other code fills in.
 * Every constructor goes through init, which sets nine fields, and the remaining fields keep their
 * defaults. ToString returns the text, so the item shows its label wherever it is turned into a
 * string.
 */
using javax.microedition.lcdui;
using Font = javax.microedition.lcdui.Font;

namespace shared.valderen.microedition.lcdui
{
    public class ListItem : java.lang.ObjectJava
    {
        /// <summary>
        /// Rating, id and difficulty default to -1, the right icon to null, options and alignment
        /// to false, and the description to an empty string.
        /// </summary>
        public ListItem(string text, javax.microedition.lcdui.Image icon)
        {
            init(text, icon, "", -1, null, -1, false, -1, false);
        }

        public ListItem(string text, javax.microedition.lcdui.Image icon, string descriptionText)
        {
            init(text, icon, descriptionText, -1, null, -1, false, -1, false);
        }

        public ListItem(string text, javax.microedition.lcdui.Image icon, string descriptionText, int rating)
        {
            init(text, icon, descriptionText, rating, null, -1, false, -1, false);
        }

        /// <summary>
        /// Giving a difficulty also sets mOptions to true.
        /// </summary>
        public ListItem(string text, javax.microedition.lcdui.Image icon, string descriptionText, int rating, int difficulty)
        {
            init(text, icon, descriptionText, rating, null, -1, true, difficulty, false);
        }

        public ListItem(string text, javax.microedition.lcdui.Image icon, string descriptionText, int rating, bool opt)
        {
            init(text, icon, descriptionText, rating, null, -1, opt, -1, false);
        }

        public ListItem(string text, javax.microedition.lcdui.Image icon, string descriptionText, int rating, bool opt, bool aligned)
        {
            init(text, icon, descriptionText, rating, null, -1, opt, -1, aligned);
        }
        
        /// <summary>
        /// Assigns only these nine fields. mPos, mHidden, mParent, the commands and the tag are not
        /// touched, so calling init again on an existing item keeps them.
        /// </summary>
        public virtual void init(string text, javax.microedition.lcdui.Image icon, string descriptionText, int rating, javax.microedition.lcdui.Image rightIcon, int id, bool opt, int difficulty, bool aligned)
        {
            mText = text;
            mIcon = icon;
            mDescriptionText = descriptionText;
            mRating = rating;
            mRightIcon = rightIcon;
            mId = id;
            mOptions = opt;
            mAligned = aligned;
            mDifficulty = difficulty;
        }

        /// <summary>
        /// Nothing in this class assigns mPos, so this returns 0 until other code sets it.
        /// </summary>
        public virtual int getPosition()
        {
            return mPos;
        }

        public override string ToString()
        {
            return mText;
        }

        public ListItem mParent;
        public javax.microedition.lcdui.Image mIcon;
        public string mText;
        public string mDescriptionText;
        public bool mAligned;
        public int mRating;
        public int mDifficulty;
        public javax.microedition.lcdui.Command[] mCommands;
        public javax.microedition.lcdui.Command mIconTabbedCommand;
        public javax.microedition.lcdui.Image mRightIcon;
        public bool mOptions;
        public bool mHidden;
        public int mId;
        public int mPos;
        public object mTag;
    }

}
