/*
 * Base class for startup steps, each with an id and the StepExecutor that runs it. startStep hands
 * RunStepRunnable to that executor. The runnable calls runStep, which calls the subclass's
 * executeStep and logs any exception with the step's ToString, so a failing step does not throw
 * back into the executor.
 */
using System;
using shared.valderen.util;

namespace pelvabex.apps.navBrowser.initsteps.core {
	public abstract class AbstractInitStep : java.lang.ObjectJava {

		public StepExecutor stepExecutor;
		public string id;

		protected AbstractInitStep(string id, StepExecutor stepExecutor) {
			this.id = id;
			this.stepExecutor = stepExecutor;
		}

		public virtual string getId() {
			return id;
		}

		public override string ToString() {
			return "InitStep@" + getId();
		}

		public virtual void startStep(StepExecutionContext context) {
			// The step itself runs wherever the executor runs the runnable, not inside this call.
			stepExecutor.execute(context, new RunStepRunnable(context, this));
		}

        public class RunStepRunnable : java.lang.Runnable {
            private StepExecutionContext context;
            private AbstractInitStep This_xx_AbstractInitStep_0;
            public RunStepRunnable(StepExecutionContext context, AbstractInitStep This_xx_AbstractInitStep_0) {
                this.context = context;
                this.This_xx_AbstractInitStep_0 = This_xx_AbstractInitStep_0;
            }
            public virtual void run() {
                This_xx_AbstractInitStep_0.runStep(context);
            }
        }

        public virtual void runStep(StepExecutionContext context) {
            try {
                executeStep(context);
            } catch (System.Exception e) {
                Log.logErrorNoUi("Step execution failed " + this, e);
            }
        }
		public abstract void executeStep(StepExecutionContext context);

        public abstract bool isRunOnce();
	}
}
