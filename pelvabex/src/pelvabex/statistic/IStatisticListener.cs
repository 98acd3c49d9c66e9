/*
 * Told of a statistic value change, with an int reason.
 */
namespace pelvabex.statistic {
    public interface IStatisticListener {
        void notifyStatisticValueChange(int reason);
    }
}
