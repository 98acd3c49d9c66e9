/*
 * Four shared alert kinds, each a separate instance with no data of its own, and a mapping from
 * each kind to a Windows system sound. playSound compares references, so only these four exact
 * instances produce a sound.
 */
using java.io;
using java.lang;
using java.util;

namespace javax.microedition.lcdui
{
    public class AlertType : java.lang.ObjectJava
    {
        public static AlertType ERROR = new AlertType();
        public static AlertType CONFIRMATION = new AlertType();
        public static AlertType INFO = new AlertType();
        public static AlertType ALARM = new AlertType();

        /// <summary>
        /// Plays the desktop's sound for this kind of alert; true when there is one.
        /// </summary>
        public virtual bool playSound(Display display)
        {
            System.Media.SystemSound sound =
                this == ERROR ? System.Media.SystemSounds.Hand
                : this == ALARM ? System.Media.SystemSounds.Exclamation
                : this == CONFIRMATION ? System.Media.SystemSounds.Question
                : this == INFO ? System.Media.SystemSounds.Asterisk
                : null;
            // Reached by any other AlertType instance, such as a subclass or a new AlertType();
            // nothing plays and the display argument is never used.
            if (sound == null)
            {
                return false;
            }
            sound.Play();
            return true;
        }
    }
}
