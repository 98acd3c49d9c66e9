namespace amgui.map.Gui
{
    partial class MapSelectionListForm
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.mapListTreeView1 = new amgui.map.MapListTreeView();
            this.SuspendLayout();
            // 
            // mapListTreeView1
            // 
            this.mapListTreeView1.Location = new System.Drawing.Point(0, -1);
            this.mapListTreeView1.Name = "mapListTreeView1";
            this.mapListTreeView1.Size = new System.Drawing.Size(411, 351);
            this.mapListTreeView1.TabIndex = 0;
            // 
            // MapSelectionList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(411, 419);
            this.Controls.Add(this.mapListTreeView1);
            this.Name = "MapSelectionList";
            this.Text = "Karte auswählen";
            this.ResumeLayout(false);

        }

        #endregion

        private MapListTreeView mapListTreeView1;
    }
}
