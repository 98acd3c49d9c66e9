/*
 * Registers itself as a listener with the shared statistic provider when constructed. Each change
 * notification fetches the provider's statistic values with argument 1 and reads the elements in
 * order, returning early if the list is null.
 */
using java.lang;
using shared.valderen.util;

namespace pelvabex.statistic.helper
{
    public class TestListener : ObjectJava, IStatisticListener
    {
        public TestListener()
        {
            StatisticProvider.getInstance().addListener(this);
        }

        public virtual void notifyStatisticValueChange(int reason)
        {
            VectorNS<AStatisticValue> statisticValues = StatisticProvider.getInstance().getStatistcValues(1);
            if (statisticValues == null)
            {
                return;
            }

            for (int i = 0; i < statisticValues.size(); i++)
            {
                AStatisticValue statisticValue = statisticValues.elementAt(i);
            }
        }
    }
}
