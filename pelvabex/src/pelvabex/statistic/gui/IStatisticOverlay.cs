/*
 * An overlay told of value changes, exposing its IStatisticProvider.
 */
namespace pelvabex.statistic.gui {
    public interface IStatisticOverlay {
        void valueChange();

        IStatisticProvider getProvider();
    }
}
