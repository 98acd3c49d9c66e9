using System.Windows.Forms;

namespace Gui.Wizard
{
	/// <summary>
	/// One page of a wizard; an IWizardPageTester decides whether it is shown.
	/// </summary>
	public class WizardPage : UserControl
	{
	}
}
