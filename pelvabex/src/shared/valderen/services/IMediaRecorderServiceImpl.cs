/*
 * Integer command codes for a media recorder: prepare, play, stop and dispose, numbered from 10.
 */
namespace shared.valderen.services
{
    public class IMediaRecorderServiceImpl
    {
        public const int PREPARE = 10;
        public const int PLAY = 11;
        public const int STOP = 12;
        public const int DISPOSE = 13;
    }
}
