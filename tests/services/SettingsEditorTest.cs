/*
 * Tests the settings editor in two ways. The first test edits the shared FreeMapSettings through a
 * SettingsForm and records its Changed events. The second uses MetaPropertyInfo and
 * PropertyViewTypeManager directly on a local class that carries the Configurable attributes, to
 * check how constraints and controls are applied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using amgui.Gui.property;
using amgui.Gui.property.attributes;
using amgui.map;
using dradevex.gui;
using NUnit.Framework;

namespace services
{
	/// <summary>
	/// The settings editor (Extras > Einstellungen) edits the [Configurable] properties of
	/// FreeMapSettings in place.
	/// </summary>
	[Apartment(ApartmentState.STA)]
	public class SettingsEditorTest
	{
		/// <summary>
		/// Recursive, with each control placed before its descendants.
		/// </summary>
		private static IEnumerable<Control> all(Control c)
		{
			return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(all(x)));
		}

		[Test]
		public void downloadSettingsAreEditedInPlace()
		{
			var changed = new List<string>();
			Action<string> onChange = name => changed.Add(name);
			// The handler is added to a shared instance, so it is removed in finally to stop later
			// edits from adding to this list.
			FreeMapSettings.me().Changed += onChange;
			try
			{
				using (var form = new SettingsForm())
				{
					form.Show();
					var retries = (TextBox)all(form).Single(c => c.Name == "Wiederholungen");
					var onError = all(form).OfType<ComboBox>().Single();
					Assert.AreEqual("Umgang mit Download Fehlern", all(form).OfType<PropertyGroup>().Single().Text);
					CollectionAssert.AreEqual(new[] { "Fehlerdialog anzeigen", "Ignorieren" }, onError.Items.Cast<object>().Select(i => i.ToString()));

					// Setting Text and SelectedIndex writes into the settings at once, with no
					// confirming button, and Changed fires once per property in the order of the
					// edits.
					retries.Text = "4";
					onError.SelectedIndex = 1;
					Assert.AreEqual(4, FreeMapSettings.me().DownloadSettings.RetryCount);
					Assert.AreEqual(DownloadSettings.EMode.DoNothing, FreeMapSettings.me().DownloadSettings.ErrorMode);
					CollectionAssert.AreEqual(new[] { "RetryCount", "ErrorMode" }, changed);
				}
			}
			finally
			{
				FreeMapSettings.me().Changed -= onChange;
			}
		}

		public class Limited
		{
			[Configurable(Name = "Stufe")]
			[ConfigurableConstraintRange(1, 10)]
			public int Level { get; set; }

			[Configurable(Name = "Anzahl")]
			public int Count { get; set; }
		}

		/// <summary>
		/// A value that breaks a constraint or isn't a number is refused and the old one stays;
		/// a ranged number is edited with a slider over its range.
		/// </summary>
		[Test]
		public void valuesOutsideTheConstraintsAreRefused()
		{
			var limited = new Limited { Level = 5, Count = 2 };
			// create is called twice, giving two separate trees over the same object.
			MetaPropertyInfo level = MetaPropertyInfo.create(limited).Childs.Single(c => c.Name == "Stufe");
			MetaPropertyInfo count = MetaPropertyInfo.create(limited).Childs.Single(c => c.Name == "Anzahl");

			// The refused value is appended directly after the message text, so "11" follows the
			// closing "!".
			Assert.AreEqual("Wert darf maximal \"10\" sein!11", Assert.Throws<Exception>(() => level.setValue("11")).Message);
			// A number below the minimum is also refused, and setValue accepts an int as well as a
			// string.
			Assert.Throws<Exception>(() => level.setValue(0));
			Assert.Throws<FormatException>(() => count.setValue("zwei"));
			level.setValue("10");
			Assert.AreEqual(10, limited.Level);
			Assert.AreEqual(2, limited.Count);

			var slider = (TrackBar)PropertyViewTypeManager.Instance.createControl(level);
			// The slider spans the range from the attribute, and its value is 10 because of the
			// setValue call above.
			Assert.AreEqual(new[] { 1, 10, 10 }, new[] { slider.Minimum, slider.Maximum, slider.Value });
			// Count has no range constraint, so it is edited with a text box.
			Assert.IsInstanceOf<TextBox>(PropertyViewTypeManager.Instance.createControl(count));
		}
	}
}
