/*
 * Declares four consecutive integer codes, 10 through 13, for prepare, play, stop and dispose.
 */
namespace valderen.services
{
/// <summary>
/// IMediaRecorderServiceImpl
/// </summary>
public class IMediaRecorderServiceImpl
{
	public const int PREPARE = 10;
	public const int PLAY = 11;
	public const int STOP = 12;
	public const int DISPOSE = 13;
}
}
