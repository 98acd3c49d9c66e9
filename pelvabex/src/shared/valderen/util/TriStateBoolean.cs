using java.lang;

namespace shared.valderen.util
{
	/**
	 * A tristate boolean also includes the value "not set".
	 * This class is usefull to represent a boolean value where the user choose Auto: the result depends on the
	 * specific usage of the value!
	 */
	public class TriStateBoolean : ObjectJava
	{

		public bool value;
		public bool isset;

		/// <summary>
		/// fromBool returns these shared instances, and the fields are public, so writing value or
		/// isset on one changes it for every holder.
		/// </summary>
		public static TriStateBoolean NotSet = new TriStateBoolean(false, false);
		public static TriStateBoolean Enabled = new TriStateBoolean(true, true);
		public static TriStateBoolean Disabled = new TriStateBoolean(false, true);

		internal TriStateBoolean(bool v, bool isset)
		{
			this.value = v;
			this.isset = isset;
		}

		public static TriStateBoolean fromBool(bool v)
		{
			return (v ? Enabled : Disabled);
		}

		public override string ToString()
		{
			return "Tristate(" + value + "," + isset + ")";
		}
		/**
		 * Tells you if the state is enabled. The result is correct for the
		 * isset (set element) but is undefined for undefined elements!
		 */
		public virtual bool isEnabled()
		{
			// NotSet gives false here, so check isSet first.
			return value;
		}

		/**
		 * Returns true, if value is enabled or disabled, which means it is defined.
		 */
		public virtual bool isSet()
		{
			return isset;
		}
	}

}
