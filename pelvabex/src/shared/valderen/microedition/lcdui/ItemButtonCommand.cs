/*
 * A command whose defaults are priority 99 and type ITEM. When the runtime object also implements
 * ICommandEx, it is asked to display as a button; otherwise mCommandEx stays null and nothing else
 * changes.
 */
using System;
using valderen.microedition.lcdui;
using java.lang;

namespace shared.valderen.microedition.lcdui
{
  public class ItemButtonCommand: javax.microedition.lcdui.Command  
  {
    public ICommandEx mCommandEx;

    public ItemButtonCommand(String commandName, int commandType)
      :this(commandName, commandType, 99)
    {
    }

    public ItemButtonCommand(String commandName, int commandType, int prio)
      :base(commandName, commandType, prio)  
    {
      if (this is ICommandEx)
      {
        mCommandEx = (ICommandEx) (System.Object) this;
      }
      if (mCommandEx != null)
      {
        mCommandEx.setDisplayAsButton(true);
      }
    }

    public ItemButtonCommand(String commandName)
      : this(commandName, javax.microedition.lcdui.Command.ITEM)
    {
    }

  }
}
