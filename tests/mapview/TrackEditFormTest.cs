using System.Linq;
using System.Threading;
using System.Windows.Forms;
using amgui.map.Gui;
using NUnit.Framework;
using shared.valderen.services;

namespace mapview
{
	[Apartment(ApartmentState.STA)]
	public class TrackEditFormTest
	{
		/// <summary>
		/// The edit window of a track on the map: its back button takes back the edits one by
		/// one and is enabled only while there is one; routing, when checked, uses the mode
		/// chosen; "Editieren Beenden" finishes; hiding the window forgets the steps.
		/// </summary>
		[Test]
		public void backUndoesTheEditsRoutingUsesTheChosenModeAndFinishSaves()
		{
			bool? saved = null;
			TrackEditForm.ShowEditForm(null, save => saved = save, null);
			TrackEditForm form = Application.OpenForms.OfType<TrackEditForm>().Single();
			try
			{
				Application.DoEvents();
				Button back = find<Button>(form, "BtnBack");
				Assert.IsFalse(back.Enabled);
				Assert.IsFalse(TrackEditForm.isRoutingEnabled());

				find<CheckBox>(form, "routingCheckBox").Checked = true;
				ComboBox modes = find<ComboBox>(form, "routingMode");
				Assert.IsTrue(modes.Enabled);
				Assert.AreSame(RoutingMode.Foot, TrackEditForm.getRoutingMode());
				modes.SelectedItem = RoutingMode.Bike;
				Assert.IsTrue(TrackEditForm.isRoutingEnabled());
				Assert.AreSame(RoutingMode.Bike, TrackEditForm.getRoutingMode());

				string track = "";
				TrackEditUndoManager.Instance.Add(() => track = track.Substring(0, track.Length - 1));
				track += "a";
				TrackEditUndoManager.Instance.Add(() => track = track.Substring(0, track.Length - 1));
				track += "b";
				Assert.IsTrue(back.Enabled);
				back.PerformClick();
				Assert.AreEqual("a", track);
				Assert.IsTrue(back.Enabled);
				back.PerformClick();
				Assert.AreEqual("", track);
				Assert.IsFalse(back.Enabled);
				back.PerformClick();

				find<Button>(form, "BtnSave").PerformClick();
				Assert.AreEqual(true, saved);

				TrackEditUndoManager.Instance.Add(() => track = "undone");
				TrackEditForm.HideEditForm();
				Assert.IsTrue(form.IsDisposed);
				Assert.IsFalse(TrackEditUndoManager.Instance.CanUndo);
				Assert.AreSame(RoutingMode.Car, TrackEditForm.getRoutingMode());
				Assert.IsFalse(TrackEditForm.isRoutingEnabled());
			}
			finally
			{
				TrackEditForm.HideEditForm();
			}
		}

		private static T find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true).Single();
		}
	}
}
