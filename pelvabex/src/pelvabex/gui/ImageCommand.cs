/*
 * Menu command that also carries an image alongside its label, type and priority.
 */
namespace pelvabex.gui {
public class ImageCommand : javax.microedition.lcdui.Command
{
public javax.microedition.lcdui.Image mImage;
public ImageCommand(System.String label, System.Int32 commandType, System.Int32 priority, javax.microedition.lcdui.Image img): base(label, commandType, priority)
{
this.mImage = img;}
}
}
