/*
 * Reports play, record and vibrate capabilities, gives the default recording extension, creates
 * file players and recorders, and plays alert sounds or vibration.
 */
using java.io;
using java.lang;
using javax.microedition.lcdui;

namespace shared.valderen.services {
    public interface ISoundService {
        bool canPlayFiles();

        bool canRecordFiles();

        bool canVibrate();

        string getDefaultRecordingFileExtension();

        ISoundPlayer createPlayerForFile(string audioFile);

        ISoundPlayer createRecorderForFile(string audioFile);

        void playSound(AlertType tp);

        void playVibration();
    }
}
