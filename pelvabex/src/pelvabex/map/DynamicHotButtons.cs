/*
 * Keeps app commands keyed by their help-info id and shows each non-hidden one as a push button on
 * one of two menu bars added to the host component. Registering a command restores its last stored
 * visibility, takes over the visibility of any command already held under the same id, replaces
 * that entry, then rebuilds both bars in descending id order and repaints. Changing a visibility
 * persists only the states that differ from each command's default. Selecting a button runs the
 * command stored on it, and a long press opens a view of that command.
 */
using System;
using java.lang;
using java.util;
using pelvabex.apps.common;
using pelvabex.gui;
using pelvabex.util;
using shared.valderen.appcmd;
using shared.valderen.io;
using shared.valderen.util;
using shared.valderen.lang;
using shared.valderen.geometry;
using valderen.clustering;

namespace pelvabex.map
{
    /// <summary>
    /// Has buttons on left and right side of screen. Clicking on a button brings up an application function. (An app has integrated functions).<br>
    /// There are 2 bars, one on each side.
    /// </summary>
    public class DynamicHotButtons : ObjectJava, IAppCommandManager
    {
        /// <summary>
        /// Property key whose value is a ParameterHash string mapping command id to visibility id,
        /// both as strings.
        /// </summary>
        public const String PropHotButtonState="prop.hotbuttonstate";
        /// <summary>
        /// Loaded once in the constructor and read on each registration; storeVisibilityStates
        /// writes a new hash to the property without updating this one.
        /// </summary>
        public ParameterHash mHotButtonStates;
        public MultiComponent mHost;
        public MenuBar mLeftBar;
        public MenuBar mRightBar;
        //
        public int mMinHeight;
        public int mMinWidth;
        /// <summary>
        /// Iteration order of this map is not by id, so updateItems sorts the values before
        /// building buttons.
        /// </summary>
        public HashMap<Integer, IAppCommand> mAppCommands;


        private void initMembers()
        {
            mHotButtonStates=new ParameterHash();
            mAppCommands=new HashMap<Integer,IAppCommand>();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="host">Provides the visible component. There it is possible to have some other components.</param>
        public DynamicHotButtons(MultiComponent host)
        {
            initMembers();
            String visibilityProps=PropertyManagerMe.getInstance().getProperty(PropHotButtonState);
            // A missing or empty property leaves the hash empty, so every command keeps the
            // visibility it was created with.
            if (StringHelper.isNullOrEmpty(visibilityProps) == false)
            {
                mHotButtonStates.fromString(visibilityProps);
            }
            this.mHost=host;
            // Both bars start with no items; createMenuBarItemsForCommands fills them.
            mLeftBar=new LeftMenuBar(null,MenuBar.LeftAligned);
            mRightBar=new RightMenuBar(null,MenuBar.RightAligned);
            host.addComponent(mLeftBar);
            host.addComponent(mRightBar);
            mLeftBar.setEnabled(true);
            mRightBar.setEnabled(true);
        }

        public virtual void setOffsets(Point2d left, Point2d right)
        {
            this.mLeftBar.setOffset(left);
            this.mRightBar.setOffset(right);
        }

        public virtual IAppCommand registerAppCommand(IAppCommand command)
        {
            // Commands whose help info is not marked as an app command are neither stored nor
            // shown, and the caller gets null.
            if (command.getHelpInfo().asAppCommand() == false) return null;
            // check if should be visible from last state
            if ((command is AppCommand))
            {
                // The id is looked up as a string because storeVisibilityStates writes the keys
                // that way.
                String visiIdStr = (String)this.mHotButtonStates.get(StringJava.valueOf(command.getHelpInfo().getId()));
                if (visiIdStr != null)
                {
                    AppCommandVisibility state = AppCommandVisibility.fromId(IntegerJava.valueOf(visiIdStr).intValue());
                    // A stored id that maps to no visibility leaves the command unchanged.
                    if (state != null)
                    {
                        ((AppCommand)command).setVisibility(state);
                    }
                }
                // if already registered, then better apply the visibility of already set old command to the new
                IAppCommand existingCmd = this.mAppCommands.get((Integer)command.getHelpInfo().getId());
                // Applied after the stored state, so a command already registered under this id
                // wins over the saved property.
                if (existingCmd != null)
                {
                    ((AppCommand)command).setVisibility(existingCmd.getVisibility());
                }
            }
            // An existing entry with the same id is replaced, so each id has at most one command.
            this.mAppCommands.put((Integer)command.getHelpInfo().getId(), command);
            this.updateItems();
            return command;
        }

        public virtual void updateItems()
        {
            // Every call clears and rebuilds both bars from all registered commands rather than
            // adding one button.
            createMenuBarItemsForCommands(orderById(this.mAppCommands.values()));
            mHost.initSize();
            if (Application.getInstance() != null && Application.getInstance().getGui() != null)
            {
                Application.getInstance().getGui().repaint();
            }
        }

        public static Collection<IAppCommand> orderById(Collection<IAppCommand> appCommands)
        {
            VectorNS<IAppCommand> result=new VectorNS<IAppCommand>(appCommands);
            // For ids 3, 7 and 5 the result is 7, 5, 3, and buttons are added to the bars in that
            // order.
            result.sort(new IdDescendingComparator());
            return result;
        }
        public class IdDescendingComparator : IComparator
        {
            public virtual int compare(object o1, object o2)
            {
                IAppCommand ac1 = (IAppCommand)o1;
                IAppCommand ac2 = (IAppCommand)o2;
                // Positive when the second id is larger, which puts larger ids first.
                return(ac2.getHelpInfo().getId()-ac1.getHelpInfo().getId());
            }
        }
        public virtual void setVisibility(IAppCommand cmd, AppCommandVisibility visibility)
        {
            // Commands that are not AppCommand instances are left unchanged and nothing is
            // persisted.
            if ((cmd is AppCommand))
            {
                ((AppCommand)cmd).setVisibility(visibility);
                storeVisibilityStates();
            }
        }

        public virtual IAppCommand[] getAllAppCommands()
        {
            // Order follows the map's iteration, not the id order used for the bars.
            IAppCommand[] result=new IAppCommand[this.mAppCommands.size()];
            int i=0;
            for (System.Collections.Generic.IEnumerator<IAppCommand> iter = this.mAppCommands.values().GetEnumerator(); iter.MoveNext() == true; i++)
            {
                result[i]=iter.Current;
            }
            return result;
        }

        public virtual void storeVisibilityStates()
        {
            try
            {
                ParameterHash states = new ParameterHash();
                for (System.Collections.Generic.IEnumerator<IAppCommand> iter = this.mAppCommands.values().GetEnumerator(); iter.MoveNext() == true; )
                {
                    IAppCommand cmd = iter.Current;
                    // store if different to default
                    AppCommandVisibility defaultState = null;
                    if ((cmd is AppCommand))
                    {
                        defaultState = ((AppCommand)cmd).getDefaultVisibility();
                    }
                    AppCommandVisibility currentState = cmd.getVisibility();
                    // Compared by reference against the default; matching and null states are not
                    // written, so the property holds only changes from the defaults.
                    if (currentState != null && currentState != defaultState)
                    {
                        states.put(StringJava.valueOf(cmd.getHelpInfo().getId()), StringJava.valueOf(currentState.getId()));
                    }

                }
                // The whole property is overwritten, so it keeps entries only for commands
                // registered at this moment.
                PropertyManagerMe.getInstance().setProperty(PropHotButtonState, states.ToString());
            }
            catch (System.Exception ex)
            {
                // Failures are logged without showing anything to the user, and no state is
                // written.
                Log.logErrorNoUi("#storeVisibilityStates()", ex);
            }
        }

        public virtual void createMenuBarItemsForCommands(Collection<IAppCommand> commands)
        {
            if (this.mMinHeight == 0)
            {
                // The icon is measured only once; its height becomes the minimum height of every
                // button.
                this.mMinHeight = Icons.getIcon(Icons.mIconStyleSet.ListsStyle, IconState.Default, "wp.svg").getHeight();
                this.mMinWidth = Icons.getIcon(Icons.mIconStyleSet.ListsStyle, IconState.Default, "wp.svg").getWidth();
            }
            this.mLeftBar.removeAllItems();
            this.mRightBar.removeAllItems();
            for (System.Collections.Generic.IEnumerator<IAppCommand> iter = commands.GetEnumerator(); iter.MoveNext() == true;)
            {
                IAppCommand cmd = iter.Current;
                AppCommandVisibility visibility=cmd.getVisibility();
                // Hidden commands get no button on either bar.
                if(visibility==AppCommandVisibility.Hidden)continue;
                bool enabled=true;
                bool visible=true;
                // The command is passed both as the generic object argument and as the command the
                // button keeps for long press and pressed state.
                MenuBarPushButton menuBarPushButton = new CommandPushButton(cmd.getHelpInfo().getId(),
                      cmd.getHelpInfo().getIconName(), cmd.getHelpInfo().getIconNameSelected(), visible, cmd, enabled, cmd);
                menuBarPushButton.setMinSize(0, this.mMinHeight);
                // Only BottomLeft goes to the left bar; every other non-hidden visibility goes to
                // the right bar.
                if(visibility==AppCommandVisibility.BottomLeft)
                {
                    this.mLeftBar.addItem(menuBarPushButton);
                }
                else this.mRightBar.addItem(menuBarPushButton);
            }
        }

        public class LeftMenuBar : MenuBar
        {
            public LeftMenuBar(IMenuBarItem[] p0, MenuBarAlignment p1) : base(p0, p1)
            {
            }

            public override int onMenuItemSelected(IMenuBarItem item)
            {
                // Both bars send a selection to the same static handler.
                return requestExecuteCommand(item);
            }
        }
        public class RightMenuBar : MenuBar
        {
            public RightMenuBar(IMenuBarItem[] p0, MenuBarAlignment p1) : base(p0, p1)
            {
            }

            public override int onMenuItemSelected(IMenuBarItem item)
            {
                return requestExecuteCommand(item);
            }
        }

        /// <summary>
        /// Reads the command from the item's tag and executes it with the current application as
        /// context; the return value is always 0 and failures are reported here, not thrown to the
        /// bar.
        /// </summary>
        public static int requestExecuteCommand(IMenuBarItem item)
        {
            IAppCommand cmd=null;
            try
            {
                Object tag=item.getTag();
                if ((tag is IAppCommand))
                {
                    cmd=(IAppCommand)tag;
                    cmd.execute(new AppCommandExecutionContext(Application.getInstance(), null), cmd);
                }
                else throw new System.Exception("#Tag is not IAppCommand: "+tag);
            }
            catch (AppCommandDisplayInfoException iinfex)
            {
                // A display-info exception shows its text in an info box and is logged without UI;
                // any other exception goes through logError instead.
                AlertBox.showInfo2("Info", iinfex.getInfo());
                Log.logErrorNoUi(StringHelper.replaceVariables(shared.valderen.lang.StringTable.mError_0185, new String[] {cmd.getHelpInfo().getName()}), iinfex);
            }
            catch (System.Exception ex)
            {
                Log.logError(StringHelper.replaceVariables(shared.valderen.lang.StringTable.mError_0185, new String[] {cmd.getHelpInfo().getName()}), ex);
            }
            return 0;
        }
        

        public class CommandPushButton : MenuBarPushButton
        {
            private IAppCommand cmd;
            public CommandPushButton(int p0, String p1, String p2, bool p3, Object p4, bool p5, IAppCommand cmd) : base(p0, p1, p2, p3, p4, p5)
            {
                this.cmd=cmd;
            }

            public override void onItemLongPressed()
            {
                try
                {
                    // Opens the command view for this single command only.
                    new AppCommandView(new IAppCommand[] { cmd }, true).showDisplayable();
                }
                catch (System.Exception ex)
                {
                    Log.logError("#onItemLongPressed", ex);
                }
            }

            public override bool getPressed()
            {
                // When the command's selected state is set, the button shows as pressed only if
                // that state is enabled; otherwise the button's own pressed state applies.
                if (cmd.isSelected().isSet())
                {
                    // check also if enabled
                    return cmd.isSelected().isEnabled();
                }
                else return base.getPressed();
            }
        }
    }
}
