using pelvabex.lang;
using pelvabex.util;
using pelvabex.sound;

namespace valderen.mapobject.nav
{
    public class NavCommandType : java.lang.ObjectJava
    {
	/// <summary>
	/// Every instance registers itself here from its constructor, so the order of the static fields
	/// below is the order of getAll().
	/// </summary>
	public static VectorNS<NavCommandType> AllTypes = new VectorNS<NavCommandType>();
	/// <summary>
	/// Keyed by mId. A second instance with an existing id replaces the earlier one in this map
	/// while both stay in AllTypes.
	/// </summary>
	public static java.util.HashMap<string, NavCommandType> AllTypesById = new java.util.HashMap<string, NavCommandType>();

	public string mId, mName, mDescription, mNavImageName;
	public NavCommandType mInvertedType;
	public Sound mSound;

	public static NavCommandType None = new NavCommandType("#none", global::pelvabex.lang.StringTable.mNavNo, global::pelvabex.lang.StringTable.mNavNo_Desc, "info_black.svg", null, null);

	public static NavCommandType TurnLeft = new NavCommandType("#left", global::pelvabex.lang.StringTable.mNavTurnLeft, global::pelvabex.lang.StringTable.mNavTurnLeft_Desc, "arrow_ll_g.svg", SoundManager.me.NavTurnLeft, null);
	/// <summary>
	/// Static fields initialize in textual order, so TurnLeft must be declared before TurnRight for
	/// this reference to be non-null.
	/// </summary>
	public static NavCommandType TurnRight = new NavCommandType("#right", global::pelvabex.lang.StringTable.mNavTurnRight, global::pelvabex.lang.StringTable.mNavTurnRight_Desc, "arrow_g_rr.svg", SoundManager.me.NavTurnRight, TurnLeft);

	public static NavCommandType TurnLeft1 = new NavCommandType("#left1", global::pelvabex.lang.StringTable.mNavTurnLeft1, global::pelvabex.lang.StringTable.mNavTurnLeft1_Desc, "arrow_ll_l_g.svg", SoundManager.me.NavTurnLeft1, null);
	public static NavCommandType TurnLeft2 = new NavCommandType("#left2", global::pelvabex.lang.StringTable.mNavTurnLeft2, global::pelvabex.lang.StringTable.mNavTurnLeft2_Desc, "arrow_l_ll_g.svg", SoundManager.me.NavTurnLeft2, null);

	/// <summary>
	/// TurnRight1 is paired with TurnLeft1 and TurnRight2 with TurnLeft2. Changing these pairs
	/// changes what getInverted returns on both sides.
	/// </summary>
	public static NavCommandType TurnRight1 = new NavCommandType("#right1", global::pelvabex.lang.StringTable.mNavTurnRight1, global::pelvabex.lang.StringTable.mNavTurnRight1_Desc, "arrow_g_r_rr.svg", SoundManager.me.NavTurnRight1, TurnLeft1);
	public static NavCommandType TurnRight2 = new NavCommandType("#right2", global::pelvabex.lang.StringTable.mNavTurnRight2, global::pelvabex.lang.StringTable.mNavTurnRight2_Desc, "arrow_g_rr_r.svg", SoundManager.me.NavTurnRight2, TurnLeft2);

	internal NavCommandType(string id, string name, string description, string navImageName, Sound sound, NavCommandType invertedType)
	{
	    mId = id;
	    mName = name;
	    mDescription = description;
	    mNavImageName = navImageName;
	    mInvertedType = invertedType;
	    // Pairing is linked both ways, so only the later-declared type of a pair needs to name its
	    // partner.
	    if (mInvertedType != null)
		mInvertedType.mInvertedType = this;
	    mSound = sound;

	    // Registration happens inside the constructor, so creating a type anywhere else also adds
	    // it to the global lists.
	    AllTypes.addElement(this);
	    AllTypesById.put(id, this);
	}

	/// <summary>
	/// Returns a language independent identifier (non localized unique name for code behavor) </summary>
	/// <returns> the unique id of the navCmd </returns>
	public virtual string getId()
	{
	    return mId;
	}

	public virtual string getName()
	{
	    return mName;
	}

	/// <summary>
	/// Returns the name of an image that is good suited to visualize a navigation command, like
	/// the image of a left/right arrow.
	/// </summary>
	public virtual string getNavImageName()
	{
	    return mNavImageName;
	}

	public virtual Sound getSound()
	{
	    return mSound;
	}

	public static VectorNS<NavCommandType> getAll()
	{
	    return AllTypes;
	}

	public static NavCommandType getById(string id)
	{
	    return AllTypesById.get(id);
	}

	/// <summary>
	/// Each call creates a new command; it does not reuse the one cached on the poi.
	/// </summary>
	public virtual INavCommand createAndAttachNavCommand(Poi poi)
	{
	    return new impl.NavCommand(this, poi);
	}

	public virtual NavCommandType getInverted()
	{
	    return mInvertedType;
	}

	public virtual string getDescription()
	{
	    return mDescription;
	}
    }

}
