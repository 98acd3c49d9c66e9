/*
 * Parameterless action with no result, invoked through apply.
 */
namespace shared.valderen.util {
    public interface IAction0 {

       void apply();
    }
}
