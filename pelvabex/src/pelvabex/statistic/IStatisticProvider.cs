/*
 * Statistic source fed by Coordinate and ILocation updates that notifies IStatisticListener
 * instances and serves values by criterion or key. It has start, stop and pause controls, resets
 * by category and takes a track binding.
 */
using shared.valderen.location;
using shared.valderen.util;
using pelvabex.apps.common;

namespace pelvabex.statistic {
    public interface IStatisticProvider {
        void start(object owner);

        void stop(object owner);

        void pause();

        void initTrack();

        void reset(int category);

        void update(Coordinate coor);


        void updateInitValues(ILocation _location);

        void addListener(IStatisticListener _listener);

        void removeListener(IStatisticListener _listener);

        /// <summary>
        /// Values and their names are fetched per int criterion, while getStatisticValuesEnabled
        /// returns one flag array without a criterion.
        /// </summary>
        VectorNS<AStatisticValue> getStatistcValues(int _criterion);

        string[] getStatistiValuesName(int _criterion);

        bool[] getStatisticValuesEnabled();

        AStatisticValue getStatistcValue(int _key);

        void setTrack(ITrackManagement _track);

        int getNumberOfValue();

        bool hasNewValue();

        pelvabex.statistic.helper.IMovementType getMovementTypeInstance();

        bool isStarted();
    }
}
