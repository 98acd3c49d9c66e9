/*
 * Declares a mapping from one int-encoded color to another int.
 */
namespace shared.valderen.util.icon
{
    public interface IColorTranslator
    {
        int translateColor(int color);
    }
}
