/*
 * Notification contract that passes the changed object and its reflected PropertyInfo.
 */
using System;
using System.Reflection;

namespace amgui.Gui.property
{
	public interface IPropertyViewChanged
	{
		void PropertyValueChanged(Object instance, PropertyInfo pi);
	}
}
