using System;
using System.Drawing;
using System.Windows.Forms;

namespace javax.microedition.lcdui
{
    public class StringItem : Item
    {
        private TextBox mLabelControl;
        private Button mButtonControl;

        private string mText;
        private string mLabel;

        public StringItem(string label, string text, int style)
            : base(label)
        {
            // Style 8 is the only value that yields a clickable button; every other style,
            // including the 0 passed by the two-argument constructor, yields a read-only text box.
            if (style == 8)
            {
                createButtonControl(label, text, style);
            }
            else
            {
                createStringControl(label, text, style);
            }
        }

        public void enableUnderline()
        {
        }

        /// <summary>
        /// A link's look: the button shows its text only, on the background behind it.
        /// </summary>
        public void enableTransparentButtonStyle()
        {
            Button b = mButtonControl;
            Display.runOnUi(b, () => { b.FlatStyle = FlatStyle.Flat; b.FlatAppearance.BorderSize = 0; b.BackColor = System.Drawing.Color.Transparent; });
        }

        /// <summary>
        /// Like the other button styles, the desktop button keeps its own look.
        /// </summary>
        public void enableComboButtonStyle()
        {
        }

        public void enableDropDownButtonStyle()
        {
        }

        private void createButtonControl(string label, string text, int style)
        {
            mButtonControl = new Button();
            mButtonControl.Text = text;

            mButtonControl.Click += (object sender, EventArgs e) =>
                {
                    // A click does nothing unless a listener is set and at least one command has
                    // been added; only the first command is ever reported.
                    if (mItemCommandListener != null)
                    {
                        if (mCommands.Count > 0)
                        {
                            mItemCommandListener.commandAction(mCommands[0], this);
                        }
                    }
                };

            Control = mButtonControl;
        }

        public override void setLabel(String label)
        {
            mLabel = label;
            // On a button the label replaces the caption given as text at construction; a text box
            // shows the label before its text, as setText does.
            if (mButtonControl != null)
            {
                this.Control.Text = label;
            }
            else
            {
                setText(mText);
            }
        }

        private void createStringControl(string label, string text, int style)
        {
            mLabelControl = new TextBox();
            mLabelControl.Multiline = true;
            mLabelControl.BorderStyle = BorderStyle.None;
            mLabelControl.ReadOnly = true;
            mLabelControl.BackColor = SystemColors.Control;

            mLabelControl.Enabled = false;
            mLabelControl.ForeColor = System.Drawing.Color.Black;

            // The separator is added only when a label exists, so a null or empty label shows just
            // the text, e.g. "Name" and "Bob" give "Name: Bob".
            string labelText = label + (string.IsNullOrEmpty(label) ? "" : ": ") + text;

            mLabelControl.Text = labelText;

            this.mText = text;
            this.mLabel = label;

            // Height is about 15 pixels per line plus one extra line, e.g. three lines give 60; a
            // single line gets exactly 15.
            int lines = labelText.Split('\n').Length;

            if (lines == 1)
            {
                mLabelControl.Height = 15;
            }
            else
            {
                mLabelControl.Height = lines * 15 + 15;
            }

            Control = mLabelControl;
        }

        public StringItem(string label, string text)
            : this(label, text, 0)
        {
        }

        public virtual String getText()
        {
            return mText;
        }

        public virtual void setFont(Font font)
        {
        }

        public virtual Font getFont()
        {
            return null;
        }

        public virtual void setText(String text)
        {
            mText = text;
            // A button shows the text alone; a text box shows it after its label, as built.
            string shown = mButtonControl != null ? text : mLabel + (string.IsNullOrEmpty(mLabel) ? "" : ": ") + text;
            Display.runOnUi(Control, () => Control.Text = shown);
        }

        /// <summary>
        /// Text size as a factor of the default font size.
        /// </summary>
        public virtual void setRelativeFontSize(float factor)
        {
            Control c = Control;
            Display.runOnUi(c, () => c.Font = new System.Drawing.Font(c.Font.FontFamily, System.Windows.Forms.Control.DefaultFont.Size * factor, c.Font.Style));
        }

        /// <summary>
        /// Shows the text as a bold heading between groups of items.
        /// </summary>
        public virtual void enableSeparatorStyle()
        {
            Control c = Control;
            Display.runOnUi(c, () => c.Font = new System.Drawing.Font(c.Font, FontStyle.Bold));
        }

        public virtual int getAppearanceMode()
        {
            return 0;
        }
    }
}
