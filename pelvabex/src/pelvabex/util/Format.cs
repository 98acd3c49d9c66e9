namespace pelvabex.util {
    /**
     * Subclass this class if strings of certain objects have to be displayed.
     * Use <code>%{graph/1/1}</code> as format string.
     * It marks a reference into the vector which the object was fetched from.
     * Say the vector contains 3 Graphs.
     * <code>%{graph/1}</code> would fetch from the second Graph the attribute 1 and display it.
     * <code>%{graph/2/3}</code> would fetch from the third Graph the attribute 3 and display it.
     *
     * Currently more complex references are not supported.
     * So of <code>%{road/name}</code> would work.
     * <p/>
     * To call the toString() method of the object with format
     * <code>%{graph/1}</code> would fetch from the second Graph the attribute 1 and call toString() on it.
     * (If the attribute is of Serializable the corresponding toSerializedString() is called instead.)
     */
    public interface Format {
        /**
         * Parses obj for %{} and returns a String containing the parsed result.
         *
         * @param obj
         * @return
         */
        string parseObject(object obj);
    }
}
