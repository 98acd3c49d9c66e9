/*
 * Empty abstract base for parameters passed when showing a displayable.
 */
namespace shared.valderen.microedition.lcdui.showparams
{
    
    public abstract class ShowDisplayableParameter : java.lang.ObjectJava
    {
    }
}
