namespace shared.valderen.io {
    /// <summary>
    /// Kind of storage root: internal, external, external read-only, or unknown.
    /// </summary>
    public enum RootCandidateType {
        TYPE_UNKNOWN,
        TYPE_INTERN,
        TYPE_EXTERN,
        TYPE_EXTERN_READONLY
    }

    /// <summary>
    /// One candidate storage root, named by id and url and classed by type.
    /// </summary>
    public interface IRootCandidate {

        /** a unique id like "net", "extern", "intern", "valderen", "navis" */
        string getId();

        /** the url , which is then interpreted in the filesystem , platform (sbinner)-specific */
        string getUrl();

        RootCandidateType getType();
    }
}
