/*
 * Holds the sentinel constants a statistic filter uses to mark a value as not yet defined.
 */
namespace pelvabex.statistic
{
    using ObjectJava = java.lang.ObjectJava;

    public abstract class AStatisticFilter : ObjectJava
    {
        public const int UNDEFINED = -333333333;

        public static long UNDEFINED_LONG = -333333333L;

        public const float UNDEFINED_FLOAT = -333333333 / 1;

    }
}
