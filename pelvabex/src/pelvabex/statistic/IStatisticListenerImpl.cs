/*
 * Names the two change sources a statistic listener is told about, UI and INIT.
 */
namespace pelvabex.statistic
{

    public class IStatisticListenerImpl
    {
        public const int UI = 0;
        public const int INIT = 1;
    }
}
