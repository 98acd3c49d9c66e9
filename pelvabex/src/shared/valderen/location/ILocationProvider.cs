/*
 * Minimal location provider contract: query its state, show status alerts, get a search-GPS text,
 * and stop.
 */
using javax.microedition.lcdui;

namespace shared.valderen.location {
    public interface ILocationProvider {

        int getState();

        void ShowLocationProviderStatusAltertsChecked();

        string getSearchGpsString();

        void stop();
    }
}
