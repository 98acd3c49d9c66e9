/*
 * Progress sink that takes a status string and an integer progress value.
 */
namespace dradevex.gui
{
	public interface IGuiProgress
	{
		void setString(string str);
		void setProgress(int progr);
	}
}
