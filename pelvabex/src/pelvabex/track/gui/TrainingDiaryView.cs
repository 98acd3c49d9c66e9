/*
 * Shows a popup form summarizing a training diary: a collapsible settings group with grouping,
 * year and activity-type choices, followed by one block of distance, duration and altitude-gain
 * rows per aggregated group. The view hands itself to the diary as renderer, and the callbacks add
 * rows and clear the loading ticker. Changes from either control go through onSettingsChange,
 * which applies the choices to the diary and, when anything changed, rebuilds the whole form and
 * stores the grouping. TrainingDiaryViewGroupSelector owns the two combo boxes and recreates them
 * on every fill.
 */
using System;

using java.lang;
using java.util;

using javax.microedition.lcdui;

using shared.valderen.group;
using shared.valderen.group.date;
using shared.valderen.io;
using shared.valderen.lang;
using shared.valderen.microedition.lcdui;
using shared.valderen.track;
using shared.valderen.track.trainingdiary;
using shared.valderen.util;

using pelvabex.gui;
using pelvabex.gui.widget;
using pelvabex.util;
using pelvabex.plugins.TrackStatistic;

using SystemException = System.Exception;

namespace pelvabex.track.gui {
public class TrainingDiaryView : Form, ITrainingDiaryRenderer {
  public TrainingDiary diary;
  public CollapsibleItemGroup settings;
  /// <summary>
  /// Property under which the chosen time grouping's name is stored; loadSettings reads it back by
  /// name.
  /// </summary>
  public const String PROP_LAST_GROUPBY = "diary.groupby";
  public const String PROP_LAST_ACTIVITY_TYPE = "diary.activity";
  /// <summary>
  /// When true, each block title also carries the child group's name.
  /// </summary>
  public bool appendActivity = false;
  public SportActivityTypeItem sportActivityTypeItem;
  public TrainingDiaryViewGroupSelector groupSelector;
  /// <summary>
  /// Order matters: the stored grouping is loaded into the diary before groupSelector is built,
  /// because its combo box preselects diary.getTimeGroup(). The activity filter is applied before
  /// the first fill, so the first render already uses it.
  /// </summary>
  internal TrainingDiaryView(TrainingDiary diary) : base(StringTable.mCmdTrackDiary, VisualisationMode.DisplayAsPopup) {
    this.diary = diary;
    this.loadSettings();
    setItemStateListener(new SettingsChangeListener(this));
    this.sportActivityTypeItem = new ActivityTypeSettingItem(true, this);
    this.settings = new CollapsibleItemGroup("Einstellungen", new Item[0]);
    sportActivityTypeItem.setConnectedPropertyName(PROP_LAST_ACTIVITY_TYPE);
    groupSelector = new TrainingDiaryViewGroupSelector(diary);
    this.applyActivityTypeToDiary();
    this.addCommand(GuiMaster.BACK_CMD);
    setCommandListener(new HideListener(this));
    fill();
  }
  /// <summary>
  /// Returns early for calls that arrive before the constructor has assigned these fields, since
  /// the listener is installed before them. The form is rebuilt and the settings saved only when an
  /// apply call returns true.
  /// </summary>
  public virtual void onSettingsChange() {
    if (diary == null || groupSelector == null || sportActivityTypeItem == null) {
      return;
    }
    if (this.groupSelector.applyValuesToDiary() || applyActivityTypeToDiary()) {
      fill();
      saveSettings();
    }
    return;
  }
  public virtual bool applyActivityTypeToDiary() {
    return diary.setActivityTypeFilter(
  sportActivityTypeItem.getActivityType()); 
  }
  public static void showTrainingDiary() {
    try {
      new TrainingDiaryView(new TrainingDiary(TrackDirectoryUtil.getTracksDir())).showDisplayable(null);
    } catch (SystemException exception) {
      Log.logError(exception.getMessage(), exception);
    }
  }
  /// <summary>
  /// Rebuilds everything: the form and the settings group are emptied, fresh selector controls are
  /// created, and the ticker shows loading until renderFinished clears it.
  /// </summary>
  public virtual void fill() {
    this.setTicker(new Ticker(StringTable.mLoading));
    this.deleteAll();
    this.settings.deleteAll();
    settings.append(groupSelector.createItem());
    settings.append(this.sportActivityTypeItem.getItem());
    settings.addToForm(this);
    settings.setTitel(this.diary.getInfoString());
    this.diary.render(this);
  }
  public virtual void renderGroup1(NamedGroupKey group) {
  }
  /// <summary>
  /// The header is the parent name, an optional ' - ' plus the group name, and the count in
  /// parentheses, e.g. Parent (5). Length is divided by 1000 to give kilometres with two decimals,
  /// so 12345 m is passed as 12.345; duration and altitude gain are truncated to int.
  /// </summary>
  public virtual void renderContentAggregated(NamedGroupKey parentGroup, NamedGroupKey group, TrackInformation trackInformation) {
    String itemCount = " (" + trackInformation.getCount() + ")";
    String appendGroupTitle = appendActivity ? " - " + group.getName() : "";
    Log.println("Thread: " + Thread.currentThread());
    this.append(new Spacer("" + parentGroup.getName() + appendGroupTitle + itemCount));
    this.append(createItem("statistic_distance.svg", StringTable.mValueTargetTotal_Name, StringHelper.formatDouble(trackInformation.getLengthMeters() / 1000d, 2)));
    this.append(createItem("statistic_hourglass.svg", StringTable.mValueTime_Name, StringHelper.formatTime ((int)trackInformation.getDurationSeconds())));
    this.append(createItem("statistic_hoehe_gain.svg", StringTable.mValueGaiAltitude_Name, "" + (int)trackInformation.getAltitudeGain()));
  }
  public virtual void renderContentDetail(TrackInformation trackInformation) {
  }
  /// <summary>
  /// Retries filling the year list, which stays empty when the diary was not yet loaded at the time
  /// the list was created.
  /// </summary>
  public virtual void renderStarted() {
    groupSelector.requestFillYears();
    settings.setTitel(diary.getInfoString());
  }
  public virtual void renderFinished() {
    this.setTicker(null);
  }
  /// <summary>
  /// Lays out icon, title and value side by side at widths 10, 70 and 20.
  /// </summary>
  public virtual Item createItem(String icon, String title, String value) {
    Image img = Icons.getIcon(Icons.mIconStyleSet.ListsStyleNoBoxSmall, IconState.StatisticNoBorder, icon);
    ImageItem imageItem = new ImageItem(null, img, Item.LAYOUT_DEFAULT, null);
    StringItem stringItem = new StringItem(null, title);
    StringItem stringItem2 = new StringItem(null, value);
    return new HorizontalGrouper(new GrouperItem[]{new GrouperItem(imageItem, 10), new GrouperItem(stringItem, 70), new GrouperItem(stringItem2, 20)});
  }
  /// <summary>
  /// YEAR is passed as the fallback grouping, and any failure is only logged.
  /// </summary>
  public virtual void loadSettings() {
    try {
      diary.setTimeGroup((DateBasedKeySelector)DateBasedKeySelector.getByName(PropertyManagerMe.getInstance().getProperty(PROP_LAST_GROUPBY), DateBasedKeySelector.YEAR));
    } catch (SystemException exception) {
      Log.logErrorNoUi("loadSettings " + exception.getMessage(), exception);
    }
  }
  /// <summary>
  /// Stores only the grouping's name, in the form getByName reads back in loadSettings.
  /// </summary>
  public virtual void saveSettings() {
    try {
      PropertyManagerMe.getInstance().setProperty(PROP_LAST_GROUPBY, diary.getTimeGroup().getName());
    } catch (SystemException exception) {
      Log.logErrorNoUi("saveSettings " + exception.getMessage(), exception);
    }
  }
  /// <summary>
  /// Every item state change on the form triggers onSettingsChange.
  /// </summary>
  public class SettingsChangeListener : ItemStateListener {
    private TrainingDiaryView This_xx_TrainingDiaryView_0;
    public SettingsChangeListener(TrainingDiaryView This_xx_TrainingDiaryView_0) {
      this.This_xx_TrainingDiaryView_0 = This_xx_TrainingDiaryView_0;
    }
    public virtual void itemStateChanged(Item item) {
      this.This_xx_TrainingDiaryView_0.onSettingsChange();
    }
  };
  public class ActivityTypeSettingItem : SportActivityTypeItem {
    private TrainingDiaryView This_xx_TrainingDiaryView_0;
    public ActivityTypeSettingItem(bool p0, TrainingDiaryView This_xx_TrainingDiaryView_0) : base(p0) {
      this.This_xx_TrainingDiaryView_0 = This_xx_TrainingDiaryView_0;
    }
    /// <summary>
    /// Triggers onSettingsChange whenever the activity selection changes.
    /// </summary>
    public override void onSelectedObjectChanged(object previousValue) {
      this.This_xx_TrainingDiaryView_0.onSettingsChange();
    }
  };
  public class HideListener : CommandListener {
    private TrainingDiaryView This_xx_TrainingDiaryView_0;
    public HideListener(TrainingDiaryView This_xx_TrainingDiaryView_0) {
      this.This_xx_TrainingDiaryView_0 = This_xx_TrainingDiaryView_0;
    }
    /// <summary>
    /// Any command hides the popup; BACK is the only command the view adds.
    /// </summary>
    public virtual void commandAction(Command c, Displayable d) {
      this.This_xx_TrainingDiaryView_0.hideDisplayable();
    }
  };
}
/// <summary>
/// Builds the grouping and year combo boxes from the diary's state and writes their selections back
/// into the diary.
/// </summary>
public class TrainingDiaryViewGroupSelector : ObjectJava {
  public TrainingDiary diary;
  public ComboBoxItem groupSelection;
  public ComboBoxItem yearSelection;
  public TrainingDiaryViewGroupSelector(TrainingDiary diary) {
    this.diary = diary;
  }
  /// <summary>
  /// Both combos are recreated on each call. When grouping by year only the grouping combo is
  /// shown; otherwise both share one row at 50/50.
  /// </summary>
  public virtual Item createItem() {
    createGroupBySelection();
    createYearSelection();
    if (diary.getTimeGroup() == DateBasedKeySelector.YEAR) {
      return groupSelection;
    }
    return new HorizontalGrouper(new GrouperItem[]{new GrouperItem(groupSelection, 50), new GrouperItem(yearSelection, 50)});
  }
  /// <summary>
  /// Both setters run before the OR, so a change reported by the first does not skip the second.
  /// </summary>
  public virtual bool applyValuesToDiary() {
    bool a = diary.setTimeGroup(getCurrentDateSelector());
    bool b = diary.setYearFilter(getCurrentYear());
    return a || b; 
  }
  /// <summary>
  /// Fills only an empty list and only once the diary is loaded, so repeated calls add no
  /// duplicates.
  /// </summary>
  public virtual void requestFillYears() {
    if (yearSelection != null && yearSelection.size() == 0 && diary.isLoaded()) {
      yearSelection.addItems(diary.getAvailableValues(DateBasedKeySelector.YEAR));
    }
  }
  public virtual DateBasedKeySelector getCurrentDateSelector() {
    return (DateBasedKeySelector)groupSelection.getSelectedObject();
  }
  /// <summary>
  /// Returns null while grouping by year, so no year filter is passed to the diary in that case.
  /// </summary>
  public virtual NamedGroupKey getCurrentYear() {
    if (yearSelection == null || getCurrentDateSelector() == DateBasedKeySelector.YEAR) {
      return null;
    }
    return (NamedGroupKey)yearSelection.getSelectedObject();
  }
  public virtual void createGroupBySelection() {
    this.groupSelection = new ComboBoxItem("");
    groupSelection.addItems(DateBasedKeySelector.getAll());
    groupSelection.setSelectedObject(diary.getTimeGroup());
  }
  public virtual void createYearSelection() {
    this.yearSelection = new ComboBoxItem("");
    // Filling comes before selecting so that the diary's year filter can be matched among the
    // items.
    requestFillYears();
    yearSelection.setSelectedObject(diary.getFilterYear());
  }
}
}
