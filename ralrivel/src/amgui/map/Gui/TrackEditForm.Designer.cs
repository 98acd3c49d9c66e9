namespace amgui.map.Gui
{
    partial class TrackEditForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.routingGroup = new System.Windows.Forms.GroupBox();
            this.routingMode = new System.Windows.Forms.ComboBox();
            this.routingCheckBox = new System.Windows.Forms.CheckBox();
            this.BtnBack = new System.Windows.Forms.Button();
            this.BtnSave = new System.Windows.Forms.Button();
            this.BtnStatistic = new System.Windows.Forms.Button();
            this.routingGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // routingGroup
            // 
            this.routingGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.routingGroup.Controls.Add(this.routingMode);
            this.routingGroup.Controls.Add(this.routingCheckBox);
            this.routingGroup.Location = new System.Drawing.Point(24, 23);
            this.routingGroup.Margin = new System.Windows.Forms.Padding(6);
            this.routingGroup.Name = "routingGroup";
            this.routingGroup.Padding = new System.Windows.Forms.Padding(6);
            this.routingGroup.Size = new System.Drawing.Size(530, 152);
            this.routingGroup.TabIndex = 0;
            this.routingGroup.TabStop = false;
            // 
            // routingMode
            // 
            this.routingMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.routingMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.routingMode.Enabled = false;
            this.routingMode.FormattingEnabled = true;
            this.routingMode.Location = new System.Drawing.Point(12, 81);
            this.routingMode.Margin = new System.Windows.Forms.Padding(6);
            this.routingMode.Name = "routingMode";
            this.routingMode.Size = new System.Drawing.Size(502, 33);
            this.routingMode.TabIndex = 1;
            // 
            // routingCheckBox
            // 
            this.routingCheckBox.AutoSize = true;
            this.routingCheckBox.Location = new System.Drawing.Point(12, 37);
            this.routingCheckBox.Margin = new System.Windows.Forms.Padding(6);
            this.routingCheckBox.Name = "routingCheckBox";
            this.routingCheckBox.Size = new System.Drawing.Size(245, 29);
            this.routingCheckBox.TabIndex = 0;
            this.routingCheckBox.Text = "mit Routing zeichnen";
            this.routingCheckBox.UseVisualStyleBackColor = true;
            this.routingCheckBox.CheckedChanged += new System.EventHandler(this.routingCheckBox_CheckedChanged);
            // 
            // BtnBack
            // 
            this.BtnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BtnBack.Enabled = false;
            this.BtnBack.Location = new System.Drawing.Point(24, 199);
            this.BtnBack.Name = "BtnBack";
            this.BtnBack.Size = new System.Drawing.Size(84, 59);
            this.BtnBack.TabIndex = 1;
            this.BtnBack.Text = "<";
            this.BtnBack.UseVisualStyleBackColor = true;
            this.BtnBack.Click += new System.EventHandler(this.BtnBack_Click);
            // 
            // BtnSave
            // 
            this.BtnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnSave.Location = new System.Drawing.Point(230, 199);
            this.BtnSave.Name = "BtnSave";
            this.BtnSave.Size = new System.Drawing.Size(324, 59);
            this.BtnSave.TabIndex = 2;
            this.BtnSave.Text = "Editieren Beenden";
            this.BtnSave.UseVisualStyleBackColor = true;
            this.BtnSave.Click += new System.EventHandler(this.BtnSave_Click);
            // 
            // BtnStatistic
            // 
            this.BtnStatistic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BtnStatistic.Location = new System.Drawing.Point(114, 200);
            this.BtnStatistic.Name = "BtnStatistic";
            this.BtnStatistic.Size = new System.Drawing.Size(84, 59);
            this.BtnStatistic.TabIndex = 3;
            this.BtnStatistic.Text = "S";
            this.BtnStatistic.UseVisualStyleBackColor = true;
            this.BtnStatistic.Click += new System.EventHandler(this.BtnStatistic_Click);
            // 
            // TrackEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 25F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(578, 297);
            this.ControlBox = false;
            this.Controls.Add(this.BtnStatistic);
            this.Controls.Add(this.BtnSave);
            this.Controls.Add(this.BtnBack);
            this.Controls.Add(this.routingGroup);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "TrackEditForm";
            this.ShowInTaskbar = false;
            this.Text = "Track editieren";
            this.Load += new System.EventHandler(this.TrackEditForm_Load);
            this.routingGroup.ResumeLayout(false);
            this.routingGroup.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox routingGroup;
        private System.Windows.Forms.ComboBox routingMode;
        private System.Windows.Forms.CheckBox routingCheckBox;
        private System.Windows.Forms.Button BtnBack;
        private System.Windows.Forms.Button BtnSave;
        private System.Windows.Forms.Button BtnStatistic;


    }
}
