using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using dradevex;
using dradevex.gui;

namespace amgui.ServerAccess.admin
{
	/// <summary>
	/// Calls one request of the licence client by hand: the request is picked from a list, its
	/// arguments are entered in a property grid (prefilled from the given values by name), and
	/// the answer or the error is shown below.
	/// </summary>
	public class LicenseServerTestForm : AmForm
	{
		private LicenseServerClient mClient;
		private Dictionary<string, object> mPresets;
		private ComboBox mRequests = new ComboBox();
		private PropertyGrid mArguments = new PropertyGrid();
		private TextBox mAnswer = new TextBox();
		private PropertyGridValueContainer mValues;

		public LicenseServerTestForm(LicenseServerClient client, Dictionary<string, object> presets)
		{
			mClient = client;
			mPresets = presets;
			Text = "Lizenzserver testen";
			ClientSize = new Size(420, 420);

			mRequests.DropDownStyle = ComboBoxStyle.DropDownList;
			mRequests.SetBounds(8, 8, 300, 21);
			mRequests.Items.AddRange(typeof(LicenseServerClient).GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
				.Where(m => !m.IsSpecialName && m.Name != "beginSession").Select(m => new Request(m)).ToArray());
			mRequests.SelectedIndexChanged += delegate { showArguments(); };
			Controls.Add(mRequests);

			var run = new Button { Text = "Ausführen", Location = new Point(316, 7) };
			run.Click += delegate { execute(); };
			Controls.Add(run);

			mArguments.SetBounds(8, 36, 404, 200);
			mArguments.ToolbarVisible = false;
			Controls.Add(mArguments);

			mAnswer.Multiline = true;
			mAnswer.ReadOnly = true;
			mAnswer.ScrollBars = ScrollBars.Both;
			mAnswer.SetBounds(8, 244, 404, 168);
			Controls.Add(mAnswer);

			if (mRequests.Items.Count > 0) mRequests.SelectedIndex = 0;
		}

		private void showArguments()
		{
			mValues = new PropertyGridValueContainer(mPresets, ((Request)mRequests.SelectedItem).Method.GetParameters());
			mArguments.SelectedObject = mValues;
		}

		private void execute()
		{
			mAnswer.Text = "";
			executeGuarded("Anfrage", delegate
			{
				if (mClient == null)
					throw new Exception("Nicht mit dem Lizenzserver verbunden.");
				try
				{
					object answer = ((Request)mRequests.SelectedItem).Method.Invoke(mClient, mValues.GetPropertiesObjectArray());
					mAnswer.Text = answer is Array ? string.Join(Environment.NewLine, ((Array)answer).Cast<object>()) : Convert.ToString(answer);
				}
				catch (TargetInvocationException e)
				{
					mAnswer.Text = e.InnerException.Message;
					throw e.InnerException;
				}
			});
		}

		private class Request
		{
			public MethodInfo Method;

			public Request(MethodInfo method)
			{
				Method = method;
			}

			public override string ToString()
			{
				return Method.Name + "(" + string.Join(", ", Method.GetParameters().Select(p => p.Name)) + ")";
			}
		}
	}
}
