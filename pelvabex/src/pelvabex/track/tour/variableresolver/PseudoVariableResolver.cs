using java.lang;
using shared.valderen.track.tour.variableresolver;

namespace pelvabex.track.tour.variableresolver {
    /// <summary>
    /// Adds the variables of the rendering itself to those of another resolver: "hasnet" ("true"
    /// while the network may be used, else null), "currentimagenr" (the image the detail page
    /// shows) and "detailimage.png" (the link prefix of a detail image; the image number follows
    /// it, as TourHtmlCreator.requestHtmlForLink reads it back).
    /// </summary>
    public class PseudoVariableResolver : ObjectJava, ITourVariableResolver {
        public const string HasNet = "hasnet";
        public const string CurrentImageNr = "currentimagenr";
        public const string DetailImageLink = "detailimage.png";

        public ITourVariableResolver resolver;
        public bool hasNet;
        public int currentImageNr;

        public PseudoVariableResolver(ITourVariableResolver resolver, bool hasNet, int currentImageNr) {
            this.resolver = resolver;
            this.hasNet = hasNet;
            this.currentImageNr = currentImageNr;
        }

        public virtual void setHasNet(bool hasNet) {
            this.hasNet = hasNet;
        }

        public virtual void setCurrentImageNr(int imageNr) {
            this.currentImageNr = imageNr;
        }

        public virtual string getVariable(string variableName) {
            if (HasNet.Equals(variableName)) {
                return hasNet ? "true" : null;
            } else if (CurrentImageNr.Equals(variableName)) {
                return StringJava.valueOf(currentImageNr);
            } else if (DetailImageLink.Equals(variableName)) {
                return DetailImageLink + "?nr=";
            }
            return resolver.getVariable(variableName);
        }
    }
}
