/*
 * Supplies one shared factory, created lazily under a lock. It builds or refills an array of slots
 * for a list of statistic values, and reuses the existing slots when the count has not changed.
 */
namespace pelvabex.statistic.gui.renderitems
{
    public class StatisticValueSlotFactory : java.lang.ObjectJava
    {
        public static StatisticValueSlotFactory THIS = null;

        public static StatisticValueSlotFactory getInstance()
        {
            if (THIS == null)
            {
                lock (typeof(StatisticValueSlotFactory))
                {
                    if (THIS == null)
                    {
                        THIS = new StatisticValueSlotFactory();
                    }
                }
            }

            return THIS;
        }

        public virtual StatisticValueSlot[] createSlots(StatisticValueSlot[] slots, object[] _statisticvalue, pelvabex.statistic.helper.Position _frame)
        {

            int tmp = _statisticvalue.Length;

            // Every value must be an AStatisticValue, or the cast throws, and all slots share the
            // same frame object.
            if (slots == null || slots.Length != _statisticvalue.Length)
            {
                // Initialize
                slots = new StatisticValueSlot[_statisticvalue.Length];
                for (int i = 0; i < _statisticvalue.Length; i++)
                {
                    slots[i] = new StatisticValueSlot((AStatisticValue)_statisticvalue[i], _frame);
                    // The pre-decrement tells each slot how many slots follow it: three values
                    // give 2, 1 and 0.
                    slots[i].setNumberOfNextSlots(--tmp);
                }
            }
            else
            {
                // Reinitialize
                for (int i = 0; i < _statisticvalue.Length; i++)
                {
                    slots[i].init((AStatisticValue)_statisticvalue[i], _frame);
                    slots[i].setNumberOfNextSlots(--tmp);
                }
            }


            return slots;
        }

        internal StatisticValueSlotFactory()
        {
        }
    }
}
