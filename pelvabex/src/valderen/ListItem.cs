/*
 * Data record for one list entry: label, left and right icons, description, rating, difficulty,
 * option and alignment flags, id, position and a free tag. Every constructor funnels into init,
 * which sets these fields in one place. init does not set mParent, mCommands, mPos or mTag, so
 * they keep their defaults until assigned directly. ToString returns the label text.
 */
namespace valderen
{
	namespace microedition
	{
		namespace lcdui
		{
            using Image = javax.microedition.lcdui.Image;

            public class ListItem : java.lang.ObjectJava
            {
                public ListItem mParent;
                public Image mIcon;
                public string mText;
                public string mDescriptionText;
                public bool mAligned;
                public int mRating;
                public int mDifficulty;
                public javax.microedition.lcdui.Command[] mCommands;
                public Image mRightIcon;
                public bool mOptions;
                public int mId;
                public int mPos;
                public object mTag;
                public ListItem(string text, Image icon)
                {
                    // Defaults passed to init: empty description, rating -1, no right icon, id -1,
                    // options off, difficulty -1 and not aligned.
                    init(text, icon, "", -1, null, -1, false, -1, false);
                }

                public ListItem(string text, Image icon, string descriptionText)
                {
                    init(text, icon, descriptionText, -1, null, -1, false, -1, false);
                }

                public ListItem(string text, Image icon, string descriptionText, int rating)
                {
                    init(text, icon, descriptionText, rating, null, -1, false, -1, false);
                }

                public ListItem(string text, Image icon, string descriptionText, int rating, int difficulty)
                {
                    // Giving a difficulty also turns the options flag on. The other constructors
                    // leave that flag false or take it from opt.
                    init(text, icon, descriptionText, rating, null, -1, true, difficulty, false);
                }

                public ListItem(string text, Image icon, string descriptionText, int rating, bool opt)
                {
                    init(text, icon, descriptionText, rating, null, -1, opt, -1, false);
                }

                public ListItem(string text, Image icon, string descriptionText, int rating, bool opt, bool aligned)
                {
                    init(text, icon, descriptionText, rating, null, -1, opt, -1, aligned);
                }

                //$ADD virtual(this, ListItem, init)
                public virtual void init(string text, Image icon, string descriptionText, int rating, Image rightIcon, int id, bool opt, int difficulty, bool aligned)
                {
                    this.mText = text;
                    this.mIcon = icon;
                    this.mDescriptionText = descriptionText;
                    this.mRating = rating;
                    this.mRightIcon = rightIcon;
                    this.mId = id;
                    this.mOptions = opt;
                    this.mAligned = aligned;
                    this.mDifficulty = difficulty;
                }

                //$ADD virtual(this, ListItem, getPosition)
                public virtual int getPosition()
                {
                    // Nothing in this class sets mPos, so this returns 0 until a caller assigns
                    // it.
                    return this.mPos;
                }

                //$ADD addOverride(ListItem, ToString)
                public override string ToString()
                {
                    return this.mText;
                }
            } //class
        } //package
	} //package
} //package
