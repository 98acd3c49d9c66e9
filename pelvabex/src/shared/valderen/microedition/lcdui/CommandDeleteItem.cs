/*
 * Creates an ITEM-type command with priority 0 that carries only the given label, so it is tied to
 * a single item.
 */
using System;
using valderen.microedition.lcdui;
using javax.microedition.lcdui;

namespace shared.valderen.microedition.lcdui
{
    public class CommandDeleteItem : javax.microedition.lcdui.Command
    {
        public CommandDeleteItem(String label): base(label, javax.microedition.lcdui.Command.ITEM, 0)
        {
        }
    }
}
