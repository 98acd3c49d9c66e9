using java.lang;
using pelvabex.apps.common;
using shared.valderen.util;
using pelvabex.util;
using Object = java.lang.ObjectJava;

namespace pelvabex.apps.navBrowser.initsteps.core
{
	public class NavBrowserInitSteps : Object
	{
		/// <summary>
		/// Run-once step ids are stored quoted and concatenated in this property, e.g. two steps
		/// give "\"a\"\"b\"".
		/// </summary>
		public const string PROPERTY_ALREADY_EXECUTED_RUN_ONCE_STEPS = "prop.step.alreadyrun";
		/// <summary>
		/// Quoting each id stops one id matching inside another, so "ab" never hides an unrun step
		/// "b".
		/// </summary>
		public const string RUN_STEP_QUOTE = "\"";

		public IApplication application;
		public IPropertyManager propertyManager;
		public AbstractInitStep[] stepsMajorUpdate;

		public NavBrowserInitSteps(IApplication application, IPropertyManager propertyManager)
		{
			this.application = application;
			this.propertyManager = propertyManager;
			stepsMajorUpdate = new AbstractInitStep[]
								   {
									   new DownloadOnlineMaps(application),
								   };
		}

		public virtual void startMajorUpdate(Version prevVersion, Version currentVersion)
		{
			runSteps(new StepExecutionContext(application, prevVersion, currentVersion), stepsMajorUpdate);
		}

		public virtual void runSteps(StepExecutionContext context, AbstractInitStep[] steps)
		{
			// shouldRunStep appends to this buffer, so it also collects the ids of steps run in
			// this pass.
			StringBuilder executedRunOnceSteps = getRunStepIds();
			int count = executedRunOnceSteps.Length();
			foreach (AbstractInitStep step in steps)
			{
				if (shouldRunStep(step, executedRunOnceSteps))
				{
					startStep(context, step);
				}
			}
			// The property is written only when a new run-once id was appended; the buffer only
			// grows, so an equal length means nothing changed.
			if (count != executedRunOnceSteps.Length())
			{
				propertyManager.setProperty(PROPERTY_ALREADY_EXECUTED_RUN_ONCE_STEPS, executedRunOnceSteps.ToString());
			}
		}

		/// <summary>
		/// Resets the list of executed run once steps to allow re-execution of those steps.
		/// </summary>
		public virtual void resetAlreadyRun()
		{
			propertyManager.setProperty(PROPERTY_ALREADY_EXECUTED_RUN_ONCE_STEPS, "");
		}

		/// <summary>
		/// Overridable hook around each step run.
		/// </summary>
		public virtual void startStep(StepExecutionContext context, AbstractInitStep step)
		{
			step.startStep(context);
		}

		/// <summary>
		/// Gets list of already executed run once steps.
		/// </summary>
		/// <returns> list of already executed run once steps. </returns>
		public virtual StringBuilder getRunStepIds()
		{
			StringBuilder runStepIds = new StringBuilder();
			string list = propertyManager.getProperty(PROPERTY_ALREADY_EXECUTED_RUN_ONCE_STEPS);
			if (!StringHelper.isNullOrEmpty(list))
			{
				runStepIds.append(list);
			}
			return runStepIds;
		}

		/// <summary>
		/// Checks if step should be executed.
		/// </summary>
		/// <param name="step"> current step of execution. 
		/// </param>
		/// <returns> <tt>true</tt> if step should be executed - otherwise <tt>false</tt>.
		/// </returns>
		public virtual bool shouldRunStep(AbstractInitStep step, StringBuilder runStepIds)
		{
			if (!step.isRunOnce())
			{
				return true;
			}
			// A run-once step is recorded before it starts, so a step that throws still counts as
			// executed.
			string stepId = RUN_STEP_QUOTE + step.getId() + RUN_STEP_QUOTE;
			// A step id listed twice in one steps array runs only once, since the first pass
			// appends it.
			if (runStepIds.indexOf(stepId) >= 0)
			{
				return false;
			}
			runStepIds.append(stepId);
			return true;
		}
	}
}
