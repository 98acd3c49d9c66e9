namespace shared.valderen.draw
{
    /// <summary>
    /// A drawing surface handed through the platform-neutral overlay code; the platform's drawers
    /// cast it back to their own graphics class.
    /// </summary>
    public interface IGraphics
    {
    }
}
