namespace valderen.microedition.lcdui {
    /// <summary>
    /// A control that tells the relative layout the least width it needs.
    /// </summary>
    public interface IMinimalInfo {
        float getMinimalWidth();
    }
}
