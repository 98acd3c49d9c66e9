/*
 * Player lifecycle with play, stop and dispose; recorders and media recorder services use this
 * same contract.
 */
using java.io;

namespace shared.valderen.services {
    public interface ISoundPlayer {

        void play();

        void stop();

        void dispose();
    }
}
