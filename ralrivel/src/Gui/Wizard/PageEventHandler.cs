/*
 * Delegate type for handlers that take a sender and PageEventArgs.
 */
namespace Gui.Wizard
{
    public delegate void PageEventHandler(object sender, PageEventArgs e);
}
