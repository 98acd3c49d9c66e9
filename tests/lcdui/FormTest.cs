/*
 * Makes J2ME screens current through Display, drives the WinForms controls they create, and reads
 * what the Recorder saw. Each test has a plain host form shown before it and the current screen
 * cleared after it. pump must follow each change of the current screen before the window or
 * isShown is checked.
 */
using System;
using System.Linq;
using System.Threading;
using javax.microedition.lcdui;
using javax.microedition.lcdui.impl;
using NUnit.Framework;

namespace tests.lcdui
{
	/// <summary>
	/// Screens shown by the Display in a window (under Xvfb): a form's items and commands reach
	/// their listeners, and a question asked through the AlertManager delivers the answer.
	/// </summary>
	public class FormTest
	{
		private System.Windows.Forms.Form mHost;

		/// <summary>
		/// Holds only the last command, its source and the last changed item, so each assert checks
		/// the most recent event.
		/// </summary>
		private class Recorder : CommandListener, ItemCommandListener, ItemStateListener
		{
			public Command command;
			public object source;
			public Item changed;
			public void commandAction(Command c, Displayable d) { command = c; source = d; }
			public void commandAction(Command c, Item item) { command = c; source = item; }
			public void itemStateChanged(Item item) { changed = item; }
		}

		[SetUp]
		public void openHost()
		{
			mHost = new System.Windows.Forms.Form();
			mHost.Show();
			pump();
		}

		[TearDown]
		public void closeHost()
		{
			Display.getDisplay(null).setCurrent(null);
			pump();
			mHost.Close();
			mHost.Dispose();
		}

		private static void pump()
		{
			// Twenty rounds of DoEvents with 10 ms sleeps give about 200 ms for queued window
			// messages to be handled.
			for (int i = 0; i < 20; i++)
			{
				System.Windows.Forms.Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		private static DisplayWindow window()
		{
			// Takes the first open DisplayWindow, or null if none is open.
			return System.Windows.Forms.Application.OpenForms.OfType<DisplayWindow>().FirstOrDefault();
		}

		/// <summary>
		/// Depth-first search of the control tree; returns the first Button whose text matches
		/// exactly, or null.
		/// </summary>
		private static System.Windows.Forms.Button button(System.Windows.Forms.Control parent, string text)
		{
			foreach (System.Windows.Forms.Control c in parent.Controls)
			{
				if (c is System.Windows.Forms.Button && c.Text == text) return (System.Windows.Forms.Button)c;
				System.Windows.Forms.Button inner = button(c, text);
				if (inner != null) return inner;
			}
			return null;
		}

		[Test]
		public void formItemsAndCommandsReachListeners()
		{
			Recorder rec = new Recorder();
			Form form = new Form("Settings", null);
			StringItem ok = new StringItem(null, "Apply", 8);
			// With appearance 8 and an ITEM command, ok.Control is expected to be a Button, which
			// is clicked directly below.
			ok.addCommand(new Command("Apply", Command.ITEM, 1));
			ok.setItemCommandListener(rec);
			TextField name = new TextField("Name", "Bob", 20, TextField.ANY);
			ChoiceGroup options = new ChoiceGroup("Options", ChoiceGroup.MULTIPLE, new string[] { "a", "b" }, null);
			form.append(ok);
			form.append(name);
			form.append(options);
			Command save = new Command("Save", Command.OK, 1);
			form.addCommand(save);
			form.setCommandListener(rec);
			form.setItemStateListener(rec);

			Display.getDisplay(null).setCurrent(form);
			pump();
			Assert.IsTrue(form.isShown());
			Assert.AreSame(form.Control, window().Screen.Control);

			((System.Windows.Forms.Button)ok.Control).PerformClick();
			Assert.AreEqual("Apply", rec.command.getLabel());
			Assert.AreSame(ok, rec.source);

			// The ChoiceGroup's control holds a panel of check boxes in item order; no pump comes
			// before the asserts, so the change must reach itemStateChanged at once.
			System.Windows.Forms.Panel boxes = (System.Windows.Forms.Panel)((J2meItem)options.Control).Content;
			((System.Windows.Forms.CheckBox)boxes.Controls[1]).Checked = true;
			Assert.AreSame(options, rec.changed);
			Assert.IsTrue(options.isSelected(1));
			Assert.IsFalse(options.isSelected(0));

			// The form's Save command is found as a button anywhere in the window's control tree.
			button(window(), "Save").PerformClick();
			Assert.AreSame(save, rec.command);
			Assert.AreSame(form, rec.source);
			Assert.AreEqual("Bob", name.getString());

			StringItem status = new StringItem("Status", "idle");
			status.setLabel("State");
			// The label is shown before the text, joined by a colon and a space.
			Assert.AreEqual("State: idle", status.Control.Text);

			Display.getDisplay(null).setCurrent(null);
			pump();
			Assert.IsFalse(form.isShown());
		}

		[Test]
		public void alertManagerQuestionDeliversAnswerAndReturns()
		{
			Recorder rec = new Recorder();
			FormLegacy before = new FormLegacy("Before");
			Display.getDisplay(null).setCurrent(before);
			pump();

			Command yes = new Command("Yes", Command.OK, 1);
			Command no = new Command("No", Command.CANCEL, 2);
			// The Yes and No commands go to rec as listener; the alert replaces the current
			// screen.
			AlertManager.getInstance().showAlert("Question", "Delete?", null, new Command[] { yes, no }, rec);
			pump();
			Assert.IsInstanceOf<Alert>(Display.getDisplay(null).getCurrent());

			// After the click and a pump, the Yes command must have reached rec and the FormLegacy
			// screen must be current again.
			button(window(), "Yes").PerformClick();
			pump();
			Assert.AreSame(yes, rec.command);
			Assert.AreSame(before, Display.getDisplay(null).getCurrent());
		}
	}
}
