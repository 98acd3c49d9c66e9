/*
 * Shows a form where the user sets the visibility of each app command through a combo box, with a
 * help button beside each command. fill groups the commands under collapsible headings by their
 * help parent, ordered first by HelpInfo.GroupOrder. It records each combo box in mItem2CmdHash so
 * itemStateChanged can pass the chosen visibility to the app command manager. showDisplayable
 * remembers the current screen, and hide updates the manager's items and returns to that screen.
 */
using System;
using shared.valderen.microedition.lcdui;
using shared.valderen.appcmd;
using javax.microedition.lcdui;
using shared.valderen.util;
using pelvabex.gui;
using pelvabex.util;
using java.util;
using shared.valderen.lang;
using Object = java.lang.ObjectJava;

namespace pelvabex.apps.common
{
	/// <seealso cref="CollapsibleItemGroup"/>
	public class AppCommandView : FormLegacy, CommandListener, ItemStateListener
	{
	  public static Command CMD_INFO = new ItemButtonCommand("?", Command.HELP);

	  public class GroupAndChilds : Object
	  {
		public HelpInfo mGroup;
		public VectorNS<IAppCommand> mChilds;
	  }

	  public Displayable mPreviousDisplayable;
	  /// <summary>
	  /// Maps each combo box built by convertCommand2Item to its command; itemStateChanged looks up
	  /// the changed item here.
	  /// </summary>
	  public Hashtable<Item, IAppCommand> mItem2CmdHash; //this is used in command appActions

	  private void initMembers()
	  {
		mPreviousDisplayable = null;
		mItem2CmdHash = new Hashtable<Item, IAppCommand>();
	  }

	  public AppCommandView(IAppCommand[] appCommands, bool includeButtonForAllCommands) : base(StringTable.mAppCmdsTitle)
	  {
		initMembers();

		addCommand(GuiMaster.BACK_CMD);
		setCommandListener(this);
		fill(appCommands);

		if (includeButtonForAllCommands)
		{
		  append(new ShowAllCommandsButton(this, "Alle anzeigen"));
		}
	  }

	  private class ShowAllCommandsButton : SimpleButton
	  {
		  private readonly AppCommandView outerInstance;

		  public ShowAllCommandsButton(AppCommandView outerInstance, string p0) : base(p0)
		  {
			  this.outerInstance = outerInstance;
		  }

		  public ShowAllCommandsButton(AppCommandView outerInstance, string p0, string p1) : base(p0, p1)
		  {
			  this.outerInstance = outerInstance;
		  }

		/// <summary>
		/// Refills the form with every app command; fill begins with deleteAll, so this button is
		/// removed as well.
		/// </summary>
		public override void onClick()
		{
		  outerInstance.fill(Application.getInstance().getAppCommandManager().getAllAppCommands());
		}
	  }

	  public class InfoCommandListener : ItemCommandListener
	  {
		  private IAppCommand command;

		  public InfoCommandListener(IAppCommand command)
		  {
			  this.command = command;
		  }

		public virtual void commandAction(Command c, Item item)
		{
		  AlertBox.showInfoOk(command.getHelpInfo().getName(), command.getHelpInfo().getInfo());
		}
	  }

	  public virtual void showDisplayable()
	  {
		// This must run before hide, which switches back to the screen saved here.
		mPreviousDisplayable = GuiMaster.getDefaultDisplay().getCurrent();
		GuiMaster.getDefaultDisplay().setCurrent(this);
	  }

	  public override void hide()
	  {
		try
		{
		  // Errors from updating or switching screens are logged rather than thrown, so a failure
		  // does not escape the back command.
		  Application.getInstance().getAppCommandManager().updateItems();
		  GuiMaster.getDefaultDisplay().setCurrent(mPreviousDisplayable);
		}
		catch (Exception e)
		{
		  Log.logError("AppCommandView-hide", e);
		}
	  }

	  public virtual void commandAction(Command c, Displayable disp)
	  {
		if (c == GuiMaster.BACK_CMD)
		{
		  hide();
		}
	  }

	  public static VectorNS<GroupAndChilds> groupCommandsByGroup(IAppCommand[] commands)
	  {
		// group commands by their category
		Hashtable<HelpInfo, VectorNS<IAppCommand>> hash = new Hashtable<HelpInfo, VectorNS<IAppCommand>>();
		// Commands are bucketed by their help parent, which serves as the hashtable key, so
		// commands sharing a parent end up in one vector in input order.
		foreach (IAppCommand command in commands)
		{
		  HelpInfo group = command.getHelpInfo().getParent();
		  VectorNS<IAppCommand> childs = hash.get(group);
		  if (childs == null)
		  {
			childs = new VectorNS<IAppCommand>();
			hash.put(group, childs);
		  }
		  childs.addElement(command);
		}

		// extract groups from hashtable
		VectorNS<GroupAndChilds> groups = new VectorNS<GroupAndChilds>();
		// Every GroupOrder entry yields a group even when it has no commands, in which case
		// mChilds is null and fill skips it. For example, A and C under G1, B under G2, and
		// GroupOrder G2, G3 give G2 {B}, G3 null, G1 {A, C}.
		foreach (HelpInfo hi in HelpInfo.GroupOrder)
		{
		  GroupAndChilds gah = new GroupAndChilds();
		  gah.mGroup = hi;
		  gah.mChilds = hash.get(hi);
		  hash.remove(hi);
		  groups.addElement(gah);
		}

		// add remaining groups (if any)
		Enumeration<HelpInfo> it = hash.keys();
		// Groups outside GroupOrder follow in the hashtable's enumeration order, which is not
		// fixed by input order.
		while (it.hasMoreElements())
		{
		  HelpInfo hi = it.nextElement();
		  GroupAndChilds gah = new GroupAndChilds();
		  gah.mGroup = hi;
		  gah.mChilds = hash.get(hi);
		  groups.addElement(gah);
		}

		return groups;
	  }

	  public virtual void fill(IAppCommand[] commands)
	  {
		deleteAll();

		if (commands == null)
		{
		  return;
		}

		// A single command is appended on its own, without a group heading.
		if (commands.Length == 1)
		{
		  convertCommand2Item(commands[0]).appendToForm(this);
		}
		else
		{
		  VectorNS<GroupAndChilds> commandsByGroup = groupCommandsByGroup(commands);
		  for (int i = 0; i < commandsByGroup.size(); i++)
		  {
			GroupAndChilds gah = commandsByGroup.elementAt(i);
			// Empty or null groups are skipped so that no heading appears without items.
			if (gah.mChilds != null && gah.mChilds.size() > 0)
			{
			  CollapsibleItemGroup cig = new CollapsibleItemGroup(gah.mGroup.getName(),new Item[0]);
			  cig.addToForm(this);
			  foreach (IAppCommand command in gah.mChilds)
			  {
				cig.append(convertCommand2Item(command));
			  }
			}
		  }
		}
	  }

	  public virtual void itemStateChanged(Item item)
	  {
		if (item is ComboBoxItem)
		{
		  ComboBoxItem box = (ComboBoxItem)item;
		  IAppCommand command = mItem2CmdHash.get(item);
		  if (command != null)
		  {
			// The selected object is one of AppCommandVisibility.AllVisibilities, the values the
			// box was built from.
			AppCommandVisibility visi = (AppCommandVisibility)(box.getSelectedObject());
			Application.getInstance().getAppCommandManager().setVisibility(command, visi);
		  }
		}
	  }

	  public virtual HorizontalGrouper convertCommand2Item(IAppCommand command)
	  {
		// text of the item
		string text = command.getHelpInfo().getName();

		// create box
		object[] visibilities = AppCommandVisibility.AllVisibilities;
		ComboBoxItem comboBox = new ComboBoxItem(text, visibilities);
		// Registering this form as the listener is what routes the user's choice to
		// itemStateChanged.
		comboBox.setItemStateListener(this);
		comboBox.setSelectedObject(command.getVisibility());
		comboBox.addCommand(CMD_INFO);
		comboBox.setItemCommandListener(new InfoCommandListener(command));

		mItem2CmdHash.put(comboBox, command);

		// create icon at the left
		ImageItem icon = new ImageItem(null, Icons.getIcon(Icons.mIconStyleSet.ListsStyle, IconState.Default, command.getHelpInfo().getIconName()), 8, null);

		// group item
		GrouperItem gicon = new GrouperItem(icon, 1, 1);
		GrouperItem gcomboBox = new GrouperItem(comboBox, 100);
		return new HorizontalGrouper(new GrouperItem[]{gicon, gcomboBox});
	  }
    }
}
