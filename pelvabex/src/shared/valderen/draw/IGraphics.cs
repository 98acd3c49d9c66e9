namespace shared.valderen.draw
{
    /// <summary>
    /// A drawing surface handed to overlay sources and drawables without naming the platform's
    /// graphics class; on this platform it is always a javax.microedition.lcdui.Graphics.
    /// </summary>
    public interface IGraphics
    {
    }
}
