namespace amgui.map {
    partial class MapListTreeView {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose (bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent () {
            this.components = new System.ComponentModel.Container();
            this.mTreeView = new System.Windows.Forms.TreeView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.info = new System.Windows.Forms.TextBox();
            this.mProgressText = new System.Windows.Forms.Label();
            this.mProgress = new System.Windows.Forms.ProgressBar();
            this.test1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mTreeView
            // 
            this.mTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mTreeView.ContextMenuStrip = this.contextMenuStrip1;
            this.mTreeView.Location = new System.Drawing.Point(0, 0);
            this.mTreeView.Name = "mTreeView";
            this.mTreeView.Size = new System.Drawing.Size(315, 239);
            this.mTreeView.TabIndex = 0;
            this.mTreeView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.mTreeView_NodeMouseDoubleClick);
            this.mTreeView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.mTreeView_MouseClick);
            this.mTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.mTreeView_AfterSelect);
            this.mTreeView.HideSelection = false;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.test1ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(102, 26);
            // 
            // info
            // 
            this.info.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.info.BackColor = System.Drawing.SystemColors.ControlDark;
            this.info.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.info.ForeColor = System.Drawing.SystemColors.Info;
            this.info.Location = new System.Drawing.Point(0, 242);
            this.info.Name = "info";
            this.info.Size = new System.Drawing.Size(315, 88);
            this.info.TabIndex = 4;
            this.info.ReadOnly = true;
            this.info.Multiline = true;
            // 
            // mProgressText
            // 
            this.mProgressText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mProgressText.Location = new System.Drawing.Point(1, 335);
            this.mProgressText.Name = "mProgressText";
            this.mProgressText.Size = new System.Drawing.Size(314, 24);
            this.mProgressText.TabIndex = 9;
            this.mProgressText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mProgress
            // 
            this.mProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mProgress.Location = new System.Drawing.Point(0, 362);
            this.mProgress.Name = "mProgress";
            this.mProgress.Size = new System.Drawing.Size(315, 20);
            this.mProgress.TabIndex = 8;
            // 
            // test1ToolStripMenuItem
            // 
            this.test1ToolStripMenuItem.Name = "test1ToolStripMenuItem";
            this.test1ToolStripMenuItem.Size = new System.Drawing.Size(101, 22);
            this.test1ToolStripMenuItem.Text = "Test1";
            // 
            // MapListTreeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mProgressText);
            this.Controls.Add(this.mProgress);
            this.Controls.Add(this.info);
            this.Controls.Add(this.mTreeView);
            this.Name = "MapListTreeView";
            this.Size = new System.Drawing.Size(315, 382);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TreeView mTreeView;
        private System.Windows.Forms.TextBox info;
        private System.Windows.Forms.Label mProgressText;
        private System.Windows.Forms.ProgressBar mProgress;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem test1ToolStripMenuItem;
    }
}
