/*
 * Holds the process-wide list of selectable colors: a fixed set of built-in entries followed by
 * user-defined ones. The list lives in a Vector and is copied into an array by updateColorArrays
 * after changes; getColors hands out that array. The first getInstance call registers the
 * built-ins and loads user colors from a stored property, and registerColor writes the user colors
 * back. Colors can be looked up by index or by a hex string that starts with #.
 */
using shared.valderen.lang;
using pelvabex.gui;

namespace pelvabex.color
{
  public class ColorManager : java.lang.ObjectJava
  {
    /// <summary>
    /// Property key under which user colors are stored, as the text produced by
    /// getUserColorsAsString.
    /// </summary>
    public const string PropertyUserDefinedColors = "color.usercolors";

    /// <summary>
    /// Created lazily by getInstance, without locking.
    /// </summary>
    public static ColorManager mInstance = null;

    /// <summary>
    /// Passed as the user-defined flag of the built-ins, so they are left out of the saved string
    /// and get no delete command in ColorSelectionView.
    /// </summary>
    public static bool NotUserDefined = false;

    public static ColorEntry Magenta = new ColorEntry(unchecked((int)0xa0f020f0), StringTable.mColorMagenta, NotUserDefined);

    public static ColorEntry Red = new ColorEntry(
          unchecked((int)0xa0f01f03), StringTable.mColorRed, NotUserDefined);

    public static ColorEntry Blue = new ColorEntry(
        unchecked((int)0xa00000f0), StringTable.mColorBlue, NotUserDefined);

    public static ColorEntry Green = new ColorEntry(
        unchecked((int)0xa04bff04), StringTable.mColorGreen, NotUserDefined);

    public static ColorEntry Yellow = new ColorEntry(
        unchecked((int)0xa0f9f003), StringTable.mColorYellow, NotUserDefined);

    public static ColorEntry Orange = new ColorEntry(
        unchecked((int)0xfffd7b1c), StringTable.mColorOrange, NotUserDefined);

    public static ColorEntry Black = new ColorEntry(
        unchecked((int)0xff000000), StringTable.mColorBlack, NotUserDefined);

    public static ColorEntry White = new ColorEntry(
        (0xff << 24) | (0xff << 16) | (0xff << 8) | 0xff, StringTable.mColorWhite, NotUserDefined);

    public static ColorEntry Tuerkis = new ColorEntry(
        unchecked((int)0xff00a2e8), StringTable.mColorTuerkis, NotUserDefined);

    public static ColorEntry TuerkisLight = new ColorEntry(
        unchecked((int)0xff99d9ea), StringTable.mColorTuerkisLight, NotUserDefined);
    
    public static ColorEntry YellowGreen = new ColorEntry(
        unchecked((int)0xffb5e61d), StringTable.mColorYellowGreen, NotUserDefined);

    public static ColorEntry Lila = new ColorEntry(
        unchecked((int)0xffa349a4), StringTable.mColorLila, NotUserDefined);

    public static ColorEntry DarkBlue = new ColorEntry(
        unchecked((int)0xa0053868), StringTable.mColorDarkBlue, NotUserDefined);

    public static ColorEntry Menu = new ColorEntry(unchecked((int)0xff000000) | GuiMaster.MENU_COLOR, StringTable.mColorMenu, NotUserDefined);

    /// <summary>
    /// Also the fallback for indices at or past the end in getColorByIdx, and for a ColorItem
    /// created without a color.
    /// </summary>
    public static ColorEntry Default = Magenta;

    /// <summary>
    /// mColors is the master list and mColorEntries its array snapshot, which stays stale until
    /// updateColorArrays runs.
    /// </summary>
    public java.util.Vector<object> mColors = null;
    public ColorEntry[] mColorEntries = null;

    private void initMembers()
    {
      mColors = new java.util.Vector<object>();
    }

    internal ColorManager()
    {
      initMembers();

      // Built-ins are registered first, so user colors loaded next follow them and the built-ins
      // keep fixed indices.
      reset();
      try
      {
        string user_property = pelvabex.util.PropertyManagerMe.getInstance().getProperty(ColorManager.PropertyUserDefinedColors);
        // A missing or empty property leaves only the built-ins; a parse failure is logged and
        // construction still completes.
        if (user_property != null && user_property.Length > 0)
        {
          setUserColorsFromString(user_property);
        }
      }
      catch (System.Exception e)
      {
        shared.valderen.util.Log.logErrorNoUi("#getUserColors", e);
      }

    }


    public static ColorManager getInstance()
    {
      if (mInstance == null)
      {
        mInstance = new ColorManager();
      }
      return mInstance;
    }

    public virtual bool registerColor(ColorEntry newEntry)
    {
      // A duplicate, as judged by contains, is not added and returns false; the arrays are
      // refreshed and user colors saved either way.
      bool ret = registerColorInternal(newEntry);

      this.updateColorArrays();


      // store user colors...
      try
      {
        string cs = getUserColorsAsString();
        // Nothing is written when there are no user colors.
        if (cs.Length > 0)
        {
          pelvabex.util.PropertyManagerMe.getInstance().setProperty(ColorManager.PropertyUserDefinedColors, cs);
        }
      }
      catch (System.Exception e)
      {
        shared.valderen.util.Log.logErrorNoUi("#setUserColors", e);
      }


      return ret;
    }

    public virtual bool unregisterColor(ColorEntry color)
    {
      bool ret = mColors.removeElement(color);
      updateColorArrays();
      return ret;
    }

    public virtual ColorEntry[] getColors()
    {
      return mColorEntries;
    }

    public virtual ColorEntry findByHexString(string hexColor)
    {
      // A # prefix means a color value; anything else is parsed as an index into the list, and
      // text that is not a number throws from parseInt.
      if (hexColor.StartsWith("#"))
      {
        int colorValue = ColorEntry.hexColorToInt(hexColor);

        ColorEntry[] allEntries = getColors();
        for (int i = 0; i < allEntries.Length; i++)
        {
          if (allEntries[i].mColorValue == colorValue)
          {
            return allEntries[i];
          }
        }
        // An unknown value gets a new, unregistered entry named by its hex text.
        return new ColorEntry(colorValue, ColorEntry.colorToHex(colorValue));
      }
      else
      {
        // Goes through getInstance rather than this, which is the same object once the singleton
        // exists.
        return ColorManager.getInstance().getColorByIdx(java.lang.IntegerJava.parseInt(hexColor));
      }
    }

    public virtual ColorEntry getColorByIdx(int idx)
    {
      // Indices at or past the end fall back to Default.
      if (idx < mColorEntries.Length)
      {
        return mColorEntries[idx];
      }
      else
      {
        return ColorManager.Default;
      }
    }

    public virtual void reset()
    {
      mColors.removeAllElements();
      // This order fixes the indices used by getColorByIdx, so index 0 is Magenta and index 1 is
      // Red.
      registerColors(new ColorEntry[] { Magenta, Red, Blue, Green, Yellow, Orange, Black, White, Tuerkis, TuerkisLight, YellowGreen, Lila, Menu, DarkBlue });
    }

    public virtual bool registerColorInternal(ColorEntry newEntry)
    {
      // The duplicate check uses contains, so it depends on how ColorEntry defines equality.
      if (mColors.contains(newEntry)) { return false; }

      mColors.addElement(newEntry);
      return true;
    }

    public virtual void registerColors(ColorEntry[] color)
    {
      for (int i = 0, len = color.Length; i < len; i++)
      {
        this.registerColorInternal(color[i]);
      }

      this.updateColorArrays();
    }

    public virtual void updateColorArrays()
    {
      int len = mColors.size();

      ColorEntry[] _entries = new ColorEntry[len];
      for (int i = 0; i < len; i++)
      {
        ColorEntry ce = (ColorEntry)mColors.elementAt(i);
        _entries[i] = ce;
      }

      mColorEntries = _entries;
    }

    public virtual string getUserColorsAsString()
    {
      java.lang.StringBuffer str = new java.lang.StringBuffer();
      // Reads the array snapshot, so the snapshot must be refreshed after registerColorInternal,
      // as registerColor does.
      ColorEntry[] ce = mColorEntries;
      for (int i = 0; i < ce.Length; i++)
      {
        ColorEntry c = ce[i];
        if (c.mUserDefined)
        {
          c.serialize(str);
        }
      }
      return str.ToString();
    }
    public virtual void setUserColorsFromString(string str)
    {
      // Clears any user colors loaded earlier, keeping only the built-ins.
      this.reset();
      // Each ';'-separated entry is split on ',' into a numeric value in e[0] and a name in e[1].
      string[] cs = shared.valderen.util.StringHelper.split(str, ';', 9999);
      for (int i = 0; i < cs.Length; i++)
      {
        string[] e = shared.valderen.util.StringHelper.split(cs[i], ',', 2);
        int c = java.lang.IntegerJava.parseInt(e[0]);
        string n = e[1];

        ColorEntry ce = new ColorEntry(c, n);
        registerColorInternal(ce);
      }
      this.updateColorArrays();
    }
  }
}
