/*
 * Declares start and stop operations, neither taking arguments.
 */
namespace amgui.map.Gui
{
	public interface IAnimation
	{
		void start();
		void stop();
	}
}
