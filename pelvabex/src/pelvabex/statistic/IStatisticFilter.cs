/*
 * Accepts or rejects int, float and Coordinate values, each through its own bool check.
 */
using shared.valderen.location;

namespace pelvabex.statistic {
    public interface IStatisticFilter {
        bool checkIntValue(int _value);

        bool checkFloatValue(float _value);

        bool checkLocation(Coordinate _value);
    }
}
