using java.io;
using java.lang;
using java.util;

namespace javax.microedition.lcdui
{
    /// <summary>
    /// Each kind is a distinct instance holding no data, so kinds can only be told apart by
    /// reference.
    /// </summary>
    public class AlertType : java.lang.ObjectJava
    {
        public static AlertType ERROR = new AlertType();
        public static AlertType CONFIRMATION = new AlertType();
        public static AlertType INFO = new AlertType();
        public static AlertType ALARM = new AlertType();
    }
}
