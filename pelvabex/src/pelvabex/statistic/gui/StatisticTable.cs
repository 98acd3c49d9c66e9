/*
 * Shows the statistic values a provider holds for one category as a table, with one row per value,
 * and lets the user set each row's priority and size. The table registers itself with the
 * provider; a change notification with reason 1 makes it rebuild all of its rows through
 * GuiMaster.callSerially. Each row registers with its own value, and reason 0 refreshes the row's
 * formatted text the same way. A row's priority and enlargement setters update both the displayed
 * item and the underlying value so the two stay in step. The options form edits priority through a
 * choice group and a numeric field, and applies the number only when a command fires.
 */
using System;
using javax.microedition.lcdui;
using shared.valderen.lang;
using shared.valderen.microedition.lcdui;
using shared.valderen.util;
using pelvabex.gui;
using pelvabex.track.operation;
using pelvabex.util;
using pelvabex.apps.common;
using java.lang;

namespace pelvabex.statistic.gui
{
  /// <summary>
  /// in this table, all existent statistics of a provider are represented.
  /// the user can configure, which value is shown to him.
  /// </summary>
  public class StatisticTable : pelvabex.gui.widget.DynamicTable, IStatisticListener, java.lang.Runnable
  {
    public IStatisticProvider mProvider;
    public int mStatisticValueCategory;

    //--------------------------------------------------------------------------
    public StatisticTable(IStatisticProvider provider,
                          int statisticvalueCategory,
                          String title)
      :
      base(title)
    {
      mStatisticValueCategory = statisticvalueCategory;
      mProvider = provider;
      // The table is filled before it registers as a listener, so it already has rows before the
      // provider can ask for a rebuild.
      layout();
      mProvider.addListener(this);
    }

    //--------------------------------------------------------------------------
    override public void layout()
    {
      VectorNS<AStatisticValue> values = mProvider.getStatistcValues(mStatisticValueCategory);
      // Rows are rebuilt from scratch each time: the old items are removed and a new
      // StatisticTableItem is created for every current value.
      removeItems();
      foreach (AStatisticValue statValue in values) {
        addItem(new StatisticTableItem(statValue, this));
      }
      // This calls the DynamicTable layout through relayoutTable rather than this override,
      // because calling layout() here would call itself again without end.
      relayoutTable();
    }

    //--------------------------------------------------------------------------
    public virtual void run()
    {
      layout();
    }

    //--------------------------------------------------------------------------
    public virtual void relayoutTable()
    {
      // Skips this class's layout override on purpose, so the rows are rearranged without being
      // rebuilt.
      base.layout();
    }

    //--------------------------------------------------------------------------
    public virtual void notifyStatisticValueChange(int reason)
    {
      // Only reason 1 rebuilds the table here; reason 0 belongs to the per-row listeners, and
      // other reasons are ignored.
      if (1 == reason) {
        // Passes this Runnable to GuiMaster.callSerially, which leads to run() and a full
        // layout().
        GuiMaster.callSerially(this);
      }
    }

    //--------------------------------------------------------------------------
    public override String getIconName()
    {
      return "pager_statistics.svg";
    }
  }

  /// <summary>
  /// one item in the statistics table.
  /// </summary>
  public class StatisticTableItem
      :
    pelvabex.gui.widget.DynamicTable.TableItem, IStatisticListener,
    java.lang.Runnable
  {
    //////////////////////////////////////////////////////////////////////////
    // public fields
    //////////////////////////////////////////////////////////////////////////

    public AStatisticValue mValue;
    /// <summary>
    /// The owning table, used so that a row's settings changes can ask the whole table to lay out
    /// again.
    /// </summary>
    public StatisticTable mTable;

    //--------------------------------------------------------------------------
    public StatisticTableItem(AStatisticValue value, StatisticTable table)
      :
      base(value.getImage(), value.getName())
    {
      value.setListener(this);

      mValue = value;
      mTable = table;

      // Copies the value's stored priority and enlargement into the base item through base calls,
      // which skip the overrides that would write the same numbers back to mValue.
      base.setPriority(getPriority());
      base.setEnlargement(getEnlargement());
      // Asks for the first text refresh straight away, so the row shows its formatted value
      // without waiting for a change.
      notifyStatisticValueChange(0);
    }

    //--------------------------------------------------------------------------
    public override void setEnlargement(bool e)
    {
      base.setEnlargement(e);
      // Sets both sides so the stored value keeps the choice when the table rebuilds its rows from
      // the provider.
      mValue.setEnlargement(e);
    }

    //--------------------------------------------------------------------------
    public virtual bool getEnlargement()
    {
      return mValue.getEnlargement();
    }

    //--------------------------------------------------------------------------
    public override void setPriority(int p)
    {
      base.setPriority(p);
      mValue.setPriority(p);
    }

    //--------------------------------------------------------------------------
    public virtual int getPriority()
    {
      return mValue.getPriority();
    }

    //--------------------------------------------------------------------------
    /// <summary>
    /// inherited from statisticListener, called by new statistic values
    /// they are displayed.
    /// </summary>
    public virtual void notifyStatisticValueChange(int reason)
    {
      if (0 == reason) {
        // Only reason 0 updates the text; the table handles reason 1.
        GuiMaster.callSerially(this);
      }
    }

    //--------------------------------------------------------------------------
    public virtual void layout()
    {
      mTable.relayoutTable();
    }

    //--------------------------------------------------------------------------
    public virtual void run()
    {
      // Runs through callSerially and replaces the row text with the value's current formatted
      // string.
      setText(mValue.getFromatedValue());
    }

    //--------------------------------------------------------------------------
    override public String ToString()
    {
      return mValue.getName();
    }

    //--------------------------------------------------------------------------
    ///<summary>
    ///open the statistic table options.
    ///</summary>
    public override void openOptions()
    {

      // The field takes at most 4 characters of decimal input and holds the priority number that
      // commandAction parses.
      TextField prioValue = new TextField(
          StringTable.mPrioValueStatItemInfo, "",
          4, TextField.DECIMAL);

      FormLegacy form = new FormLegacy(mValue.getName());

      //----------------------------
      ChoiceGroup prioChoiceGroup = new ChoiceGroup(
          StringTable.mPrioStatItemInfo,
          1);

      // The five entries get indexes 0 to 3 for the ranges and 4 for the default; the index order
      // drives both the switch below and the formula in itemStateChanged.
      prioChoiceGroup.append(StringTable.mPrioRange1StatItemInfo, null);
      prioChoiceGroup.append(StringTable.mPrioRange2StatItemInfo, null);
      prioChoiceGroup.append(StringTable.mPrioRange3StatItemInfo, null);
      prioChoiceGroup.append(StringTable.mPrioRange4StatItemInfo, null);
      prioChoiceGroup.append(StringTable.mDefault, null);

      //----------------------------
      ChoiceGroup sizeChoiceGroup = new ChoiceGroup(
          StringTable.mSizeStatItemInfo,
          3);
      sizeChoiceGroup.append(StringTable.mBigSizeStatItemInfo, null);
      // The single size entry is checked when the row is currently enlarged.
      sizeChoiceGroup.setSelectedIndex(0, getEnlargement());

      //----------------------------
      form.setCommandListener(new CommandListener__1(prioValue, this));
      form.setItemStateListener(new ItemStateListener__1(sizeChoiceGroup, prioValue, prioChoiceGroup, this));

      //----------------------------
      int prio = getPriority();
      // Integer division picks the entry: 0 to 9 selects index 3, 10 to 19 index 2, 20 to 29 index
      // 1 and 30 to 39 index 0; a priority such as 45 matches no case, so none of these is
      // selected here.
      switch (prio / 10)
      {
        case 0: prioChoiceGroup.setSelectedIndex(3, true); break;
        case 1: prioChoiceGroup.setSelectedIndex(2, true); break;
        case 2: prioChoiceGroup.setSelectedIndex(1, true); break;
        case 3: prioChoiceGroup.setSelectedIndex(0, true); break;
      }

      //----------------------------
      prioValue.setString(prio.ToString());

      //----------------------------
      form.append(new StringItem(null, mValue.getDescription(), 1));
      form.append(prioChoiceGroup);
      form.append(prioValue);
      form.append(sizeChoiceGroup);
      form.addCommand(GuiMaster.BACK_CMD);

      // Extra properties are appended under a spacer titled by the value, and only when there is
      // at least one.
      string[] properties = mValue.getAdditionalPropertiesForConfiguration();
      if (properties != null && properties.Length > 0)
      {
        form.append(new Spacer(mValue.getAdditionalPropertiesTitle()));
        PropertyViewerMe.addPropertiesToForm(form, properties);
      }

      //----------------------------
      GuiMaster.getDefaultDisplay().setCurrent(form);
    }
    public class CommandListener__1 : javax.microedition.lcdui.CommandListener
    {
      private javax.microedition.lcdui.TextField prioNum;
      private StatisticTableItem This;
      public Displayable prev;
      public CommandListener__1(TextField prioNum, StatisticTableItem This)
      {
        this.prioNum = prioNum;
        this.This = This;
        // Runs while openOptions builds the form, before the form is made current, so prev holds
        // the screen shown before the options, which commandAction returns to.
        initMembers();
      }
      private void initMembers()
      {
        prev = GuiMaster.getDefaultDisplay().getCurrent();
      }
      public virtual void commandAction(javax.microedition.lcdui.Command c, javax.microedition.lcdui.Displayable d)
      {
        // An unparsable or empty field leaves p at 0, which is in range, so the priority becomes
        // 0.
        int p = 0;

        try
        {
          p = IntegerJava.parseInt(prioNum.getString());
        }
        catch (System.Exception)
        {
        }

        // Accepts 0 to 39; an entry like 45 leaves the priority unchanged, though the relayout and
        // return still run.
        if (0 <= p && 40 > p)
        {
          This.setPriority(p);
        }

        // Runs on every command, whichever one fired, and then leaves the form.
        This.layout();
        GuiMaster.getDefaultDisplay().setCurrent(prev);
      }
    }
    public class ItemStateListener__1 : javax.microedition.lcdui.ItemStateListener
    {
      private javax.microedition.lcdui.ChoiceGroup sizeChoiceGroup;
      private javax.microedition.lcdui.TextField prioNum;
      private javax.microedition.lcdui.ChoiceGroup prioChoiceGroup;
      private StatisticTableItem This;
      public ItemStateListener__1(javax.microedition.lcdui.ChoiceGroup sizeChoiceGroup, TextField prioNum, ChoiceGroup prioChoiceGroup, StatisticTableItem This)
      {
        this.sizeChoiceGroup = sizeChoiceGroup;
        this.prioNum = prioNum;
        this.prioChoiceGroup = prioChoiceGroup;
        this.This = This;
      }
      public virtual void itemStateChanged(javax.microedition.lcdui.Item item)
      {
        // Items belonging to the extra properties go to PropertyViewerMe, and nothing else is done
        // for them.
        if (PropertyViewerMe.requestForwardToPropertyItem(item)) return;

        if (item == prioChoiceGroup)
        {
          // With 5 entries, index 0 gives (5-2-0)*10+1 = 31, index 1 gives 21, index 2 gives 11,
          // index 3 gives 1, and default index 4 gives -9, which is clamped to 0; each result
          // falls back into the range that openOptions maps to the same index.
          int p = (prioChoiceGroup.size() - 2 - prioChoiceGroup.getSelectedIndex()) * 10 + 1;
          if (p < 0) p = 0;
          // Only the text field changes here; the number becomes the priority once a command
          // fires.
          prioNum.setString(p.ToString());
        }
        else if (item == sizeChoiceGroup)
        {
          // Unlike priority, the size choice takes effect at once, on both the row and its value.
          This.setEnlargement(sizeChoiceGroup.isSelected(0));
        }
      }
    }
  }

  /// <summary>
  /// This table shows all current track-related statistics.
  /// </summary>
  public class StatisticTableOpenedTrack : StatisticTable
  {
    //--------------------------------------------------------------------------
    public StatisticTableOpenedTrack(IStatisticProvider provider)
      :
      base(provider, 4,
        StringTable.mTrackStatistic_TrackStatistic)
    {
    }

    //--------------------------------------------------------------------------
    public override bool onMenu()
    {
      // Opens the track operations meant for the currently opened track, which is wrapped as a
      // TrackNameOrTrack.
      try {
        TrackOperationsUtil.showTrackOperations(
          Application.getInstance(),
          TrackOperationVisibility.CurrentTrackMenu,
          new TrackNameOrTrack(Application.getInstance().getTrack().getOpenedTrackApp()));
      }
      catch (System.Exception e) {
        // A failure is logged and the method still returns true, so the menu request counts as
        // handled either way.
        Log.logError("Execute operation failed!", e);
      }
      return true;
    }
  }

  public class StatisticTableRecordingTrack : StatisticTable
  {
    //--------------------------------------------------------------------------
    public StatisticTableRecordingTrack(IStatisticProvider provider)
      :
      base(provider, 3,
        StringTable.mRecordingStatistic_RecordingStatistic)
    {
    }

    //--------------------------------------------------------------------------
    // prevent display this on startup.
    public override int getPreferredPosition()
    {
      return 1;
    }

    //--------------------------------------------------------------------------
    public override bool onMenu()
    {
      try {
        // Same as the opened-track table, but with the menu variant and the track used for the
        // recording in progress.
        TrackOperationsUtil.showTrackOperations(
          Application.getInstance(),
          TrackOperationVisibility.CurrentRecordingTrackMenu,
          new TrackNameOrTrack(Application.getInstance().getTrack().getRecordingTrackApp()));
      }
      catch (System.Exception e) {
        Log.logError("Execute operation failed!", e);
      }
      return true;
    }
  }
}
