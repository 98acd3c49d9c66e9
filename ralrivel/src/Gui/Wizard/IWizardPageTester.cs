/*
 * Declares one check that takes a WizardPage and returns a bool.
 */
namespace Gui.Wizard
{
	public interface IWizardPageTester
	{
		bool shouldPageBeDisplayed(WizardPage page);
	}
}
