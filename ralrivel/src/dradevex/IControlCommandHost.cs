/*
 * The host adds its ControlCommand entries to a list the caller supplies.
 */
using System.Collections.Generic;

namespace dradevex
{
	public interface IControlCommandHost
	{
		void GetControlCommands(List<ControlCommand> result);
	}
}
