/*
 * Callback contract that receives an integer control ID and its new Color.
 */
using System.Drawing;

namespace CustomUIControls
{
    public interface IColorSelectCallback
    {
        void ColorChanged(int ControlID, Color clrNewColor);
    }
}
