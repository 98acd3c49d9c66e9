/*
 * Walks FileRecords in both directions, with a has-element check for each direction.
 */
using java.lang;

namespace pelvabex.db {
    public interface FileRecordEnumeration {
        bool hasNextElement();


        FileRecord getNextRecord();

        bool hasPreviousElement();

        FileRecord getPreviousRecord();
    }
}
