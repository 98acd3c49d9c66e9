/*
 * Holds the application for init steps and whether this is a new installation, which is true when
 * there is no previous version or its mMaster is 0, and false for mMaster 3.
 */
using pelvabex.apps.common;
using pelvabex.util;
using Object = java.lang.ObjectJava;

namespace pelvabex.apps.navBrowser.initsteps.core
{

	public class StepExecutionContext : Object
	{
		public IApplication application;
		public bool newInstallation;

		public StepExecutionContext(IApplication application, Version previousVersion, Version currentVersion)
		{
			this.application = application;
			newInstallation = (previousVersion == null || previousVersion.mMaster == 0);
		}

		public virtual IApplication getApplication()
		{
			return application;
		}

		public virtual bool isNewInstallation()
		{
			return newInstallation;
		}
	}
}
