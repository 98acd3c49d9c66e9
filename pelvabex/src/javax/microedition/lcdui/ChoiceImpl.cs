/*
 * Constant values for choice types and layout flags; the class holds no state.
 */
namespace javax.microedition.lcdui
{
    public class ChoiceImpl
    {
        public const int TEXT_WRAP_ON = 0x1;
        public const int IMPLICIT = 2;
        public const int POPUP = 3;

        public const int EXPAND = 2;

        public ChoiceImpl()
        {
        }
    }
}
