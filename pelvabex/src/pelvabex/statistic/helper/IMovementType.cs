/*
 * Reports the movement type as an int code.
 */
namespace pelvabex.statistic.helper {
    public interface IMovementType {
        int getMovementType();
    }
}
