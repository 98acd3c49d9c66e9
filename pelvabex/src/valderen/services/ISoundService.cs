/*
 * Reports support for file playback, recording and vibration, creates players or recorders for
 * audio files, and plays alert sounds or vibration; an ISoundPlayer plays, stops and disposes.
 */
using javax.microedition.lcdui;

namespace valderen.services {

	public interface ISoundPlayer {
		void play();
		void stop ();
		void dispose();
	}
	
	public interface ISoundService {
		
		bool canPlayFiles();
		bool canRecordFiles();
		bool canVibrate();
		
		string getDefaultRecordingFileExtension();
		
		ISoundPlayer createPlayerForFile (string audioFile);
		ISoundPlayer createRecorderForFile (string audioFile);

		void playSound (AlertType tp);
		void playVibration ();
	}

}
