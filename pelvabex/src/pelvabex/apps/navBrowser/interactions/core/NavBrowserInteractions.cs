/*
 * Holds a fixed set of interactions; the default set is one ApemapMapUpdater. init and uninit call
 * each interaction in order with a new InteractionContext. Each call has its own try/catch, so one
 * failing interaction is logged and the rest still run.
 */
using System;
using pelvabex.apps.common;
using pelvabex.apps.navBrowser;
using shared.valderen.lang;
using shared.valderen.util;

namespace pelvabex.apps.navBrowser.interactions.core {
	public class NavBrowserInteractions : java.lang.ObjectJava {

		public AbstractInteraction[] interactions;

		public NavBrowserInteractions()
			: this(new AbstractInteraction[] { new ApemapMapUpdater() }) {}

		public NavBrowserInteractions(AbstractInteraction[] interactions) {
			this.interactions = interactions;
		}

		public virtual void init(IApplication application) {
			var context = new InteractionContext(application);
			foreach (var interaction in this.interactions) {
				try {
					interaction.init(context);
				} catch (System.Exception e) {
					Log.logErrorNoUi("Init for '" + interaction + "' failed!", e);
				}
			}
		}

        public virtual void uninit(IApplication application) {
            var context = new InteractionContext(application);
            foreach (var interaction in this.interactions) {
                try {
                    interaction.uninit(context);
                } catch (System.Exception e) {
                    Log.logErrorNoUi("Uninit for '" + interaction + "' failed!", e);
                }
            }
        }

	}
}
