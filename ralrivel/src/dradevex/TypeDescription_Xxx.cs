using System;
using System.Reflection;

namespace dradevex
{
	/// <summary>
	/// A plug-in type found by PluginManagerNet, as its callers see it: what it is called, which
	/// file extensions it reads, and a way to make one. Subclasses give the typed create.
	/// </summary>
	public class TypeDescription_Xxx
	{
		protected TypeDescription mDescription;

		public TypeDescription_Xxx(TypeDescription description)
		{
			mDescription = description;
		}

		public string getDescription()
		{
			return mDescription.Description;
		}

		public string[] getFileExtentions()
		{
			return mDescription.FileExtentions;
		}

		/// <summary>
		/// An instance of the plug-in type, made by its constructor that takes these arguments.
		/// The assembly is loaded from its file; an assembly already loaded from there is reused.
		/// </summary>
		protected object createInstance(params object[] args)
		{
			Type type = Assembly.LoadFrom(mDescription.AssemblyName).GetType(mDescription.TypeName, true);
			try
			{
				return Activator.CreateInstance(type, args);
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}
	}
}
