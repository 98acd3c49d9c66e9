/*
 * Extends a canvas with adding and removing layers, a frame layout switch, a background layer
 * check and pointer speed.
 */
namespace valderen.microedition.lcdui {

	public interface CanvasEx {

		bool hasBgLayer();
		bool addLayer(object layer);
		bool removeLayer(object layer);
		void setFrameLayout(bool useFrameLayout);

		bool supportsSpeed();
		float pointerXSpeed();
		float pointerYSpeed();
	}

}
