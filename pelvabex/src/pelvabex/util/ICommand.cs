/*
 * A parameterless action run by execute.
 */
namespace pelvabex.util {
    public interface ICommand {
        void execute();
    }
}
