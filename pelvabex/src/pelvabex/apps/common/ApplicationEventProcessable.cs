/*
 * Wraps an existing application event with a processed flag and a link back to it, so handlers can
 * mark the event as handled and still reach the event it was built from.
 */
namespace pelvabex.apps.common
{
using pelvabex.apps.common;

    public class ApplicationEventProcessable : ApplicationEvent
    {

        public bool processed;
        public ApplicationEvent root;

        /// <summary>
        /// The base receives null; the wrapped event lives only in root and is handed out by
        /// getRoot.
        /// </summary>
        public ApplicationEventProcessable(ApplicationEvent root) : base(null)
        {
            this.root = root;
        }

        /// <summary>
        /// Compares references, not contents, so only the very same instances match.
        /// </summary>
        public virtual bool isAny(ApplicationEventProcessable event2, ApplicationEventProcessable event3)
        {
            return (this == event2) || (this == event3);
        }

        public virtual bool isAny(ApplicationEventProcessable event2)
        {
            // Null as the second candidate reduces this to one identity check, because this is
            // never null.
            return this.isAny(event2, null);
        }

        public override void markAsProcessed()
        {
            this.processed = true;
        }

        public override bool wasProcessed()
        {
            return this.processed;
        }

        public override ApplicationEvent getRoot()
        {
            return this.root;
        }
    }
}
