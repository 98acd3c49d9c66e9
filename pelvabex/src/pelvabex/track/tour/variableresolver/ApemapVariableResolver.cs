/*
 * Resolves three fixed template variable names: "tourapi" from ServerUrlManager,
 * "touractivate.label" from StringTable, and "tour.nolicense", which is "true" only when no tour
 * service license is held. Every other name gives null.
 */
using java.lang;
using shared.valderen.track.tour.variableresolver;
using pelvabex.apps.common;
using pelvabex.license;
using shared.valderen.io;
using shared.valderen.lang;

namespace pelvabex.track.tour.variableresolver {
    public class ApemapVariableResolver : ObjectJava, ITourVariableResolver {
        public virtual string getVariable(string variableName) {
            if ("tourapi".Equals(variableName)) {
                return ServerUrlManager.getInstance().getUrl(ServerUrlManager.TourenApi);
            } else if ("touractivate.label".Equals(variableName)) {
                return StringTable.mTourenServiceActivation;
            } else if ("tour.nolicense".Equals(variableName)) {
                // When licensed this returns null, not "false", so the variable stays unresolved.
                if (LicenseManager.me().isTourenserviceLicense()) {
                    return null;
                }
                return "true";
            }
            return null;
        }
    }
}
