/*
 * Lists app commands followed by the operations of map layer options in an implicit list and runs
 * the one the user picks. fill rebuilds the list items and mCommands together so each list index
 * maps to its command, and remembers its inputs. refreshState compares new inputs with those
 * remembered ones and either rebuilds the list or only redraws the icons. commandAction executes
 * the chosen command with executionContext, redraws the icons, then hides the list.
 */
using System;
using shared.valderen.appcmd;
using shared.valderen.microedition.lcdui;
using shared.valderen.lang;
using pelvabex.gui;
using pelvabex.map;
using pelvabex.util;
using javax.microedition.lcdui;
using java.util;
using java.lang;
using shared.valderen.util;

namespace pelvabex.apps.common
{
    /// <summary>
    /// Shows list of current HotCommands (IAppCommand[]) and executes selected one.
    /// </summary>
    public class AppCommandExecutionList : RichList, CommandListener
    {
	  /// <summary>
	  /// Key - is index of the list item, value - element IAppCommand
	  /// which corresponds to the list item.
	  /// </summary>
	  public HashMap<Integer, IAppCommand> mCommands;

	  /// <summary>
	  /// These are the last inputs passed to fill, kept so refreshState can skip rebuilding while
	  /// they stay unchanged.
	  /// </summary>
	  public AppCommand[] mAppCommands;
	  public IMapLayerOptions mMapLayerOptions;

	  public AppCommandExecutionContext executionContext;
	  public IconStyle iconStyle;
	  public IconState iconStateNormal;
	  public IconState iconStateSelected;

	  private void initMembers()
	  {
		mCommands = new HashMap<Integer, IAppCommand>();
		iconStyle = Icons.mIconStyleSet.HotIconStyle;
		iconStateNormal = IconState.SmallDisabled;
		iconStateSelected = IconState.SmallDisabledActive;
	  }

	  /// <summary>
	  /// The list is filled only if one of the inputs is non-null; otherwise it stays empty until
	  /// fill or refreshState is called.
	  /// </summary>
	  public AppCommandExecutionList(string title, AppCommand[] appCommands, IMapLayerOptions options) : base(title, ListLegacy.IMPLICIT)
	  {
		initMembers();

		addCommand(GuiMaster.BACK_CMD);
		setCommandListener(this);

		if (appCommands != null || options != null)
		{
		  fill(appCommands, options);
		}
	  }

	  public AppCommandExecutionList(string title) : this(title, (AppCommand[])null, (IMapLayerOptions)null)
	  {
	  }

	  public virtual void refreshState(AppCommand[] appCommands, IMapLayerOptions options)
	  {
		// if current state, meaning HotCommands or options in use, are
		// different to the last used parameters, recreate the list
		if (!CollectionHelper.areArraysEqual<AppCommand>(appCommands, mAppCommands) || !areOptionsEqual(options, mMapLayerOptions))
		{
		  fill(appCommands, options);
		}
		else
		{
		  updateItemImages();
		}
	  }

	  public virtual void onCommandExecuted(IAppCommand cmd)
	  {
		updateItemImages();
	  }

	  public virtual void hide()
	  {
		hideDisplayable();
	  }

	  public virtual void commandAction(Command c, Displayable d)
	  {
		try
		{
		  // Any command other than select, such as back, only hides the list; select also executes
		  // the command and then redraws the icons through onCommandExecuted.
		  if (c == ListLegacy.SELECT_COMMAND)
		  {
			IAppCommand cmd = mCommands.get((Integer)getSelectedIndex());
			cmd.execute(executionContext, cmd);

			onCommandExecuted(cmd);
		  }
		  hide();
		}
		catch (System.Exception e)
		{
		  Log.logError(StringTable.mError_0177, e);
		}
	  }

	  public virtual AppCommandExecutionList setExecutionContext(AppCommandExecutionContext context)
	  {
		executionContext = context;
		return this;
	  }

	  public virtual void updateItemImages()
	  {
		// Items and their order are kept; only the text and icon at each stored index are
		// replaced, using the command's current canExecute state.
		foreach (Integer i in mCommands.keySet())
		{
		  IAppCommand cmd = mCommands.get(i);
		  if (cmd != null)
		  {
			bool disabled = !cmd.canExecute();
			HelpInfo hi = cmd.getHelpInfo();
			set((int)i, cmd.getName(), getIcon(hi.getIconName(), disabled));
		  }
		}
	  }

	  public virtual AppCommandExecutionList fill(AppCommand[] appCommands, IMapLayerOptions options)
	  {
		try
		{
		  // List and map are both cleared first so the indices returned by append line up with the
		  // mCommands keys. For example, two app commands and three options give indices 0 and 1,
		  // then 2 to 4.
		  deleteAll();
		  mCommands.clear();
		  if (appCommands != null)
		  {
			foreach (AppCommand appCmd in appCommands)
			{
			  int index = append(commandToListItem(appCmd));
			  mCommands.put((Integer)index, appCmd);
			}
		  }

		  // variable map element list
		  IAppCommand[] mapOptions = options != null ? options.getOperations() : null;
		  if (mapOptions != null && mapOptions.Length != 0)
		  {
			for (int i = 0; i < mapOptions.Length; i++)
			{
			  int index = append(commandToListItem(mapOptions[i]));
			  mCommands.put((Integer)index, mapOptions[i]);
			}
		  }

		  // save last used states for later checking if recreation of list is not necessary
		  this.mAppCommands = appCommands;
		  this.mMapLayerOptions = options;
		}
		catch (System.Exception ex)
		{
		  Log.logErrorNoUi(ex.getMessage(), ex);
		}

		return this;
	  }

	  public virtual AppCommandExecutionList setIconStyle(IconStyle iconStyle, IconState normal, IconState selected)
	  {
		this.iconStyle = iconStyle;
		iconStateNormal = normal;
		iconStateSelected = selected;
		return this;
	  }

	  public virtual Image getIcon(string iconName, bool selected)
	  {
		return Icons.getIcon(iconStyle, selected ? iconStateSelected : iconStateNormal, iconName);
	  }

	  public virtual ListItem commandToListItem(IAppCommand command)
	  {
		HelpInfo hi = command.getHelpInfo();
		// The icon state is chosen from whether the command can run at the moment the item is
		// built; updateItemImages recomputes it later.
		bool disabled = !command.canExecute();
		string iconLabel = hi.getIconName();

		return new ListItem(command.getName(), getIcon(iconLabel, disabled), command.getInfo(), -1, false, true);
	  }

	  public static bool areOptionsEqual(IMapLayerOptions options1, IMapLayerOptions options2)
	  {
		// Two null options count as equal and one null as different; otherwise only the operation
		// arrays are compared.
		if (options1 == null && options2 == null)
		{
		  return true;
		}
		if (options1 == null || options2 == null)
		{
		  return false;
		}
		return CollectionHelper.areArraysEqual<IAppCommand>(options1.getOperations(), options2.getOperations());
	  }
	}
}
