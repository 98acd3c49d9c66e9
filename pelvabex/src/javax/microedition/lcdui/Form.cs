/*
 * Gives Form a constructor that hands its title to the FormLegacy constructor.
 */
namespace javax.microedition.lcdui {
	public class Form : FormLegacy 
    {
        public Form(string title, shared.valderen.microedition.lcdui.VisualisationMode visualisationMode) : base(title)
        {
        }
	}
}
