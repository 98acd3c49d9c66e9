/*
 * Declares one parameterless callback method, changed, with no return value.
 */
namespace pelvabex.gui.util
{
    public interface IItemChanged
    {
        void changed();
    }
}
