/*
 * Runs a list of map management actions one after another, each action starting the next only when
 * it runs the completion callback it is given. apply resets the shared index and starts the chain.
 * executeNext takes the action at currentActionIndex, advances the index and hands the action an
 * ExecuteNextRunnable that calls executeNext again. The chain ends silently when the index passes
 * the end of the list, or when an action never runs its callback. Pre-execution init steps are
 * collected separately and run by executePreSteps, which apply does not call.
 */
using pelvabex.apps.common;
using pelvabex.apps.navBrowser.initsteps;
using pelvabex.apps.navBrowser.initsteps.core;
using java.lang;
using shared.valderen.util;
using pelvabex.map.descriptor;

namespace pelvabex.map.action
{
    /**
     * This class holds a number of MapManagementActions. The next command in this container
     * will be executed until the end of the list is reached.
     */

    public class MapManagementActionContainer : ObjectJava, IAction1<MapManagementDialog>
    {
        public IApplication application;
        public VectorNS<MapManagementActionBase> actions;
        public VectorNS<AbstractInitStep> preExecutionSteps;
        /// <summary>
        /// Position of the next action to run; every ExecuteNextRunnable of this container reads
        /// and advances this same field.
        /// </summary>
        public int currentActionIndex;

        private void initMembers()
        {
            actions = new VectorNS<MapManagementActionBase>();
            preExecutionSteps = new VectorNS<AbstractInitStep>();
        }

        public MapManagementActionContainer(IApplication application)
        {
            initMembers();
            this.application = application;
        }

        /// <summary>
        /// Adds the step only when condition is true and returns this, so calls can be chained as
        /// create does.
        /// </summary>
        public virtual MapManagementActionContainer addPreStep(bool condition, AbstractInitStep step)
        {
            if (condition)
            {
                preExecutionSteps.add(step);
            }
            return this;
        }

        /// <summary>
        /// Null actions are dropped, so executeNext never receives a null entry from the list.
        /// </summary>
        public virtual MapManagementActionContainer add(MapManagementActionBase action)
        {
            if (action != null)
            {
                actions.add(action);
            }
            return this;
        }

        /// <summary>
        /// Conditional form; the null check of add(action) still applies when condition is true.
        /// </summary>
        public virtual MapManagementActionContainer add(bool condition, MapManagementActionBase action)
        {
            if (condition)
            {
                add(action);
            }
            return this;
        }

        public virtual VectorNS<MapManagementActionBase> getActions()
        {
            return actions;
        }

        /// <summary>
        /// Restarts from the first action; with an empty list executeNext returns at once and
        /// nothing runs.
        /// </summary>
        public virtual void apply(MapManagementDialog mapManagementDialog)
        {
            currentActionIndex = 0;
            executeNext(mapManagementDialog);
        }

        /**
         * Create new map management action container. These container can execute commands
         * to reload maps.
         * Please have a look at {@link ReloadMapsParams}.
         *
         * @param application      the apllication
         * @param params2          creation parameter for the map reload command
         */

        public static MapManagementActionContainer create(IApplication application, ReloadMapsParams params2)
        {
            // Chain order: an optional online map download as a pre-step, an optional cache delete
            // behind a question, an optional map open, then always a layer dialog reset and a
            // final alert.
            return new MapManagementActionContainer(application)
                .addPreStep(params2.isForceDownloadNetMaps(), new DownloadOnlineMaps(application))
                .add(params2.isClearCache(), new MapManagementActionAskAdapter(new MapManagementActionDeleteCache(params2.getMap()), params2.getClearCacheQuestion()))
                .add(params2.isOpenMap(), new MapManagementActionOpenMap(params2.getMap()))
                .add(new MapManagementActionResetLayerDialog(Application.getInstance()))
                .add(new MapManagementActionShowAlert(params2.getFinsishedMessage()));
        }

        public virtual void executeNext(MapManagementDialogInterface mapManagementDialog)
        {
            if (currentActionIndex >= actions.size())
            {
                return;
            }
            MapManagementActionBase action = actions.get(currentActionIndex);
            // Advanced before executeAction, so a callback run synchronously inside executeAction
            // moves on to the following action instead of repeating this one.
            currentActionIndex++;
            action.executeAction(mapManagementDialog, new ExecuteNextRunnable(mapManagementDialog, this));
        }

        /// <summary>
        /// Callback handed to each action; running it continues the chain with the same dialog and
        /// container.
        /// </summary>
        public class ExecuteNextRunnable : Runnable
        {
            private MapManagementDialogInterface mapManagementDialog;
            private MapManagementActionContainer This_xx_MapManagementActionContainer_0;

            public ExecuteNextRunnable(MapManagementDialogInterface mapManagementDialog, 
                MapManagementActionContainer This_xx_MapManagementActionContainer_0)
            {
                this.mapManagementDialog = mapManagementDialog;
                this.This_xx_MapManagementActionContainer_0 = This_xx_MapManagementActionContainer_0;
            }

            public virtual void run()
            {
                This_xx_MapManagementActionContainer_0.executeNext(mapManagementDialog);
            }
        }

        /// <summary>
        /// Runs every collected pre-step in insertion order on the calling thread, all sharing one
        /// context object.
        /// </summary>
        public virtual void executePreSteps()
        {
            // Steps run without previous and current version, as on a new installation.
            StepExecutionContext startContext = new StepExecutionContext(application, null, null);
            foreach (AbstractInitStep step in preExecutionSteps)
            {
                step.startStep(startContext);
            }
        }
    }
}
