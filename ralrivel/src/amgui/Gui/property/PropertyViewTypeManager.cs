/*
 * Builds WinForms editor controls from MetaPropertyInfo trees through a singleton that holds a
 * list of factories for each type. createControl first tries the factories registered for the
 * property's target type, newest first, and takes the first non-null control. Enums get a
 * drop-down list, and properties with children become groups or tabs built by recursing into
 * createControl. Each leaf editor writes user changes straight back through setValue. String and
 * folder editors whose property has GUI actions are wrapped in a J2meItem with a "..." button.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using Gui.fileandfolder;
using amgui.Gui.property.attributes;
using CustomUIControls;
using javax.microedition.lcdui;
using javax.microedition.lcdui.impl;
using dradevex.gui;
using Color = System.Drawing.Color;

namespace amgui.Gui.property
{
	public class PropertyViewTypeManager
	{ 
		/// <summary>
		/// Keyed by Type.FullName; a type can have several factories, and a factory that returns
		/// null lets the earlier ones try.
		/// </summary>
		Dictionary<string, List<Func<MetaPropertyInfo, Control>>> registeredFactories = new Dictionary<string, List<Func<MetaPropertyInfo, Control>>>();
		
		public static PropertyViewTypeManager Instance = new PropertyViewTypeManager();

		/// <summary>
		/// Registers the built-in editors; registration order matters because createControl tries
		/// the latest one first.
		/// </summary>
		private PropertyViewTypeManager()
		{
			registerFactory(typeof(string), metaprop => {
				TextBox tb = new TextBox();
				if(metaprop.Configurable.Password)
					tb.PasswordChar = '*';

				tb.Text = (String)metaprop.getValue();
				tb.TextChanged += delegate(object s, EventArgs e) { metaprop.setValue(tb.Text); };
				return requestApplyButtonWrapper(tb, metaprop);
			});


			registerFactory(typeof(bool), metaprop =>
			{
				CheckBox ret = new CheckBox ();
                ret.Height = 14;
				ret.Checked = (bool)metaprop.getValue ();
				ret.CheckStateChanged += delegate(object s, EventArgs e) { metaprop.setValue(ret.Checked); };
				return ret;
			});

			registerFactory(typeof(int), metaprop => {
				TextBox tb = new TextBox();
				tb.Text = metaprop.getValue().ToString();
				tb.TextChanged += delegate(object s, EventArgs e) { metaprop.setValue(tb.Text); };

				return tb;
			});

			registerFactory(typeof(DirectoryInfo), metaprop =>
			{
				TextBox tb = new TextBox();
				tb.ReadOnly = true;

				object curValue = metaprop.getValue ();
				if (curValue != null)
				    tb.Text = ((DirectoryInfo) curValue).FullName;
				// Each text change replaces the property value with a new DirectoryInfo built from
				// the text.
				tb.TextChanged += delegate(object s, EventArgs e) { metaprop.setValue(new DirectoryInfo(tb.Text)); };

				// Merging the folder-select action into GuiActions ensures the wrapper below adds
				// a "..." button that opens the folder dialog.
				metaprop.GuiActions = MetaPropertyInfo.ExtractGuiActionsStatic(typeof (GuiActionSelectFolder), metaprop.GuiActions);
				return requestApplyButtonWrapper(tb, metaprop);
			});

			// This second int factory is tried before the plain text box; it returns null when no
			// range constraint exists, so unconstrained ints fall back to the text box.
			registerFactory(typeof(int), metaprop =>
			{
				var attr = metaprop.Constraints.Where<AConfigurableConstraintAttribute>(c => c is ConfigurableConstraintRangeAttribute).Cast<ConfigurableConstraintRangeAttribute>().FirstOrDefault();
				if(attr != null) {
					TrackBar ret = new TrackBar();
					ret.Minimum = attr.Min;
					ret.Maximum = attr.Max;
					ret.BackColor = System.Drawing.Color.White;
					// The current value must lie within Min..Max, or TrackBar rejects it with an
					// exception.
					ret.Value = (int)metaprop.getValue();
					ret.ValueChanged += delegate(object s, EventArgs e) { metaprop.setValue(ret.Value); };
					return ret;
				}
				return null;
			});

			registerFactory(typeof(Color), metaprop =>
			{
				CustomUIControls.ColorSelectControl ret = new CustomUIControls.ColorSelectControl();
				ret.BackColor = Color.White;
				ret.CurrentColor = (Color)metaprop.getValue();
				ret.ColorChangedEvent += delegate(Color color) { metaprop.setValue(color); };
				return ret;
			});
		}


		public void registerFactory(Type type, Func<MetaPropertyInfo, Control> factory)
		{

			// The first registration for a type creates its list; later ones append, which gives
			// them priority.
			if(!registeredFactories.ContainsKey(type.FullName)) {
				registeredFactories.Add(type.FullName, new List<Func<MetaPropertyInfo, Control>>());
			}

			registeredFactories[type.FullName].Add(factory);
		}

		/// <summary>
		/// Returns null when no factory, enum or child rule applies, and callers skip such
		/// properties.
		/// </summary>
		public Control createControl(MetaPropertyInfo prop)
		{
			Type type = prop.getTargetType();

			List<Func<MetaPropertyInfo, Control>> factories = null;
			if(registeredFactories.TryGetValue(type.FullName, out factories)) {
				// Iterating backwards makes the most recently registered factory win; for example,
				// a ranged int gets the TrackBar and never reaches the text box.
				for(int i = factories.Count - 1; i >= 0; --i) {
					Control ret = factories[i](prop);
					if(ret != null) {
						ret.Name = prop.Name;
						return ret;
					}
				}
			}

			if(type.IsEnum) {
				// Each child's Instance is cast to int, so the enum is assumed to be int-backed.
				var entries = prop.Childs.Select(ch => new EnumEntry(ch.Name, (int)ch.Instance)).ToArray();
				

				ComboBox ret = new ComboBox();
				ret.DropDownStyle = ComboBoxStyle.DropDownList;
				ret.Items.AddRange(entries);

				// If no entry matches the current value, FirstOrDefault yields null and nothing is
				// selected.
				ret.SelectedItem = entries.Where(entry => entry.Value == (int)prop.getValue()).FirstOrDefault();
				ret.SelectedIndexChanged += delegate(object a, EventArgs b)
					{
						var sel = ((EnumEntry)ret.SelectedItem).Value; 
						prop.setValue(Enum.ToObject(prop.Property.PropertyType, sel));
					};
				return ret;
			}

			if(prop.Childs.Count > 0) {
				if(prop.Configurable != null && prop.Configurable.AsTabPages) {
					AmTabControl tabControl = new AmTabControl();
					tabControl.Dock = DockStyle.Fill;
					// Only child controls that are TabPages are kept; any other child control is
					// dropped.
					tabControl.TabPages.AddRange(prop.Childs.Select(p => createControl(p)).OfType<TabPage>().ToArray()); 
					return tabControl;
				}
				else if(prop.Parent != null && prop.Parent.Configurable != null && prop.Parent.Configurable.AsTabPages) {
					//as tabpage
					AmTabPage tp = new AmTabPage();
					tp.BackColor = System.Drawing.Color.FromArgb(236, 233, 216);
					tp.Text = prop.Name;

					var tabContent = createPropertyGroupNoBorder(prop);
					tabContent.Dock = DockStyle.Fill;
					tp.Controls.Add(tabContent);
					return tp;
				}
				else {

					// The root property gets a borderless group, and nested groups get a titled
					// border.
					if(prop.Parent == null) {
						return createPropertyGroupNoBorder(prop);
					}

					return createPropertyGroupWithBorder(prop);
				}
			}
			return null;
		}

		Control createPropertyGroupWithBorder(MetaPropertyInfo prop)
		{
			var group = new PropertyGroup();

			group.MetaPropertyInfo = prop;
			group.Text = prop.Name;
			group.Name = prop.Name;


			prop.Childs.ForEach(p => {
				Control c = createControl(p);
				// Nested groups show their own title, so they get an empty row label instead of
				// repeating the name.
				string controlLabel = c is PropertyGroup ? "" : p.Name;
				if(c != null) {
					group.addControl(controlLabel, c);
				}
			});
			return group;
		}

		Control createPropertyGroupNoBorder(MetaPropertyInfo prop)
		{
			var group = new PropertyGroupNoBorder();
			group.MetaPropertyInfo = prop;

			prop.Childs.ForEach(p => {
				var control = createControl(p);
				if(control != null) {
					group.addControl("", control);
				}
			});
			return group;
		}

		Control requestApplyButtonWrapper(Control ctrl, MetaPropertyInfo info)
		{
			// Without actions the control is returned bare, with no button.
			if(info.GuiActions == null || info.GuiActions.Count == 0) {
				return ctrl;
			}

			J2meItem fb = new J2meItem(ctrl);
			fb.EnableLabel = false;

			// The button runs only the first action, passing the inner control rather than the
			// wrapper.
			fb.enableButton("...", delegate {
				info.GuiActions.First().executeGuiAction(info, ctrl);
			});
			return fb;
		}
	}
}
