using System;
using System.Collections;
using System.Globalization;
using System.IO;

namespace dradevex
{
	/// <summary>
	/// Named string values, e.g. from the "name1=value1;name2=value2" form of messages and logs or
	/// from a file of "name=value" lines. A name given more than once holds all its values
	/// (GetArrayString).
	/// </summary>
	public class ParameterHash : Hashtable
	{
		public ParameterHash()
		{
		}

		public ParameterHash(string parameters)
		{
			if (parameters == null) return;
			foreach (string part in parameters.Split(';'))
			{
				if (part.Trim().Length > 0) addParameter(part);
			}
		}

		/// <summary>
		/// Adds the "name=value" lines of the file; lines without '=' are skipped.
		/// </summary>
		public void FromFile(string filename)
		{
			foreach (string line in File.ReadAllLines(filename))
			{
				if (line.IndexOf('=') > 0) addParameter(line);
			}
		}

		/// <summary>
		/// The value, or null when the name is missing; of a repeated name the first value.
		/// </summary>
		public string GetString(string name)
		{
			object value = this[name];
			string[] values = value as string[];
			if (values != null) return values[0];
			return value == null ? null : value.ToString();
		}

		public string GetStringThrow(string name)
		{
			string value = GetString(name);
			if (value == null) throw new Exception("Parameter \"" + name + "\" fehlt!");
			return value;
		}

		/// <summary>
		/// All values of the name, in their order; empty when the name is missing.
		/// </summary>
		public string[] GetArrayString(string name)
		{
			object value = this[name];
			if (value == null) return new string[0];
			return value as string[] ?? new string[] { value.ToString() };
		}

		public void SetString(string name, string value)
		{
			this[name] = value;
		}

		/// <summary>
		/// The value as a number with '.' as decimal separator; def when missing or no number.
		/// </summary>
		public double getDouble(string name, double def)
		{
			double result;
			string value = GetString(name);
			if (value != null && double.TryParse(value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out result))
				return result;
			return def;
		}

		private void addParameter(string nameAndValue)
		{
			int eq = nameAndValue.IndexOf('=');
			string name = (eq < 0 ? nameAndValue : nameAndValue.Substring(0, eq)).Trim();
			string value = eq < 0 ? "" : nameAndValue.Substring(eq + 1).Trim();
			object old = this[name];
			if (old == null)
			{
				this[name] = value;
				return;
			}
			string[] oldValues = old as string[] ?? new string[] { old.ToString() };
			string[] values = new string[oldValues.Length + 1];
			oldValues.CopyTo(values, 0);
			values[oldValues.Length] = value;
			this[name] = values;
		}
	}
}
