/*
 * A display command that also carries a menu callback and a context object, so the handler of the
 * command can reach both without a separate lookup.
 */
namespace pelvabex.gui.property
{
    using Command = javax.microedition.lcdui.Command;
    using IMenuCallback = shared.valderen.mainmenu.IMenuCallback;

    public class CommandForCallback : Command
    {

        public IMenuCallback mCallback;
        public object mCallbackContext;

        public CommandForCallback(string str, int item, int nr, IMenuCallback cb, object ctx) : base(str, item, nr)
        {
            this.mCallback = cb;
            this.mCallbackContext = ctx;
        }
    }
}
