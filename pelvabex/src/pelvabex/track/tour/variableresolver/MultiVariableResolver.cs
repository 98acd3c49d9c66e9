using java.lang;
using shared.valderen.track.tour.variableresolver;

namespace pelvabex.track.tour.variableresolver {
    /// <summary>
    /// Asks its resolvers in array order; the first answer that is not null wins.
    /// </summary>
    public class MultiVariableResolver : ObjectJava, ITourVariableResolver {
        public ITourVariableResolver[] resolvers;

        public MultiVariableResolver(ITourVariableResolver[] resolvers) {
            this.resolvers = resolvers;
        }

        public virtual string getVariable(string variableName) {
            foreach (ITourVariableResolver resolver in resolvers) {
                string value = resolver.getVariable(variableName);
                if (value != null) {
                    return value;
                }
            }
            return null;
        }
    }
}
