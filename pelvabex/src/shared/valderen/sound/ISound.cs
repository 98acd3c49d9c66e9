/*
 * A playable sound with a single play method.
 */
namespace shared.valderen.sound {
    public interface ISound {

        void play();
    }
}
