using java.lang;

namespace shared.valderen.track.tour.variableresolver {
    /// <summary>
    /// Resolves tour variables by name.
    /// </summary>
    public interface ITourVariableResolver {

        /** @return null if this variable is unknown or not avaiable */
        string getVariable(string variableName);
    }
}
