#region Using directives

using System;
using System.Windows.Forms;

#endregion

namespace dradevex
{
	/// <summary>
	/// Fasst verschiedene Eigenschaften bez. der Entwicklungsumgebung zusamen.
	/// </summary>
	public class Ide
	{
		enum DesignTime
		{
			Unkown,
			Designer,
			Runtime
		};

		static DesignTime mDesignTime;

		/// <summary>
		/// The result is computed once and cached for the process.
		/// </summary>
		public static bool IsDesignTime()
		{
			//ist die Entwicklungsumgebung verantwortlich?
			if(mDesignTime == DesignTime.Unkown)
			{
				// Treats any startup path containing "Microsoft" as a designer host.
				mDesignTime = Application.StartupPath.Contains("Microsoft") 
					? DesignTime.Designer:DesignTime.Runtime;
			}
			return mDesignTime == DesignTime.Designer;
		}
	}
}
