namespace shared.valderen.appcmd
{
    /// <summary>
    /// Where a command's hot button shows on the map: nowhere, bottom left or bottom right. The id
    /// is what the settings store; fromId gives null for an unknown id.
    /// </summary>
    public class AppCommandVisibility : java.lang.ObjectJava
    {
        public static readonly AppCommandVisibility Hidden = new AppCommandVisibility(0, "-");
        public static readonly AppCommandVisibility BottomLeft = new AppCommandVisibility(1, "<");
        public static readonly AppCommandVisibility BottomRight = new AppCommandVisibility(2, ">");

        /// <summary>
        /// All states in id order, as offered in a choice box.
        /// </summary>
        public static readonly object[] AllVisibilities = new object[] { Hidden, BottomLeft, BottomRight };

        public readonly int mId;
        public readonly string mName;

        public AppCommandVisibility(int id, string name)
        {
            mId = id;
            mName = name;
        }

        public virtual int getId()
        {
            return mId;
        }

        public static AppCommandVisibility fromId(int id)
        {
            foreach (AppCommandVisibility v in AllVisibilities)
            {
                if (v.mId == id)
                    return v;
            }
            return null;
        }

        public override string ToString()
        {
            return mName;
        }
    }
}
