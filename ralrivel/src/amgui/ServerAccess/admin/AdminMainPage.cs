/*
 * A small fixed-size window that connects to a license server and opens admin tool windows against
 * that connection. As soon as its window handle exists it runs the same toggle the Connect button
 * uses, so it tries to connect when opened. The toggle uses the session field as its state: it
 * either disposes the session, or builds a client from the settings window's URL and password and
 * begins a session. The tool windows receive the client field as it is at click time.
 */
using System;
using dradevex.gui;
using dradevex;
using System.Windows.Forms;
using System.Collections.Generic;



namespace amgui.ServerAccess.admin
{
    public class AdminMainPage : AmForm
    {
        /// <summary>
        /// Created once in the constructor; Connect_Click reads its Url and Password on every
        /// connect.
        /// </summary>
        LicenseServerSettings settings;

        /// <summary>
        /// Non-null means connected; Connect_Click checks it to choose between disconnecting and
        /// connecting.
        /// </summary>
        IDisposable session;

        LicenseServerClient client;

        public AdminMainPage() : base(true) {
            InitializeComponent();

            this.HandleCreated += new EventHandler(AdminMainPage_HandleCreated);
            settings = new LicenseServerSettings();
        }

         void AdminMainPage_HandleCreated(object sender, EventArgs e)
        {
            // Passing null sender and args works because Connect_Click reads neither.
            Connect_Click(null, null);
        }

        void button1_Click(object sender, EventArgs e)
        {
            if (TopMost) {
                // The button text names what the next click will do: "top" while the window is not
                // topmost, "!top" while it is.
                button1.Text = "top";
                TopMost = false;
            }
            else {
                button1.Text = "!top";
                TopMost = true;
            }
        }

        void licenseserver_Click(object sender, EventArgs e)
        {
            Dictionary<string, object> p = new Dictionary<string, object>();
            p.Add("count", 1);
            
            LicenseServerTestForm f = new LicenseServerTestForm(client, p);
            f.Show(this);
        }

        void componentsBtn_Click(object sender, EventArgs e)
        {
            ComponentsForm f = new ComponentsForm(client);
            f.Show(this);
        }

        void AdminMainPage_Load(object sender, EventArgs e)
        {

        }

        void serverSettings_Click(object sender, EventArgs e)
        {
            if(!settings.Visible) {
                this.settings.Show(this);
            }
            else {
                this.settings.Activate();
            }
        }

        void Connect_Click(object sender, EventArgs e)
        {
            if (session != null)
            {
                Connect.Text = "Verbinden";
                executeGuarded("Trennen", delegate {
                    session.Dispose();
                });
                // Cleared after the guarded call so the next click takes the connect branch and
                // creates a new client.
                session = null;
            }
            else
            {
                executeGuarded("Verbinden", delegate
                {
                    client = new LicenseServerClient();
                    client.ServerUrl = this.settings.Url;
                    client.UserMagic = this.settings.Password;

                    session = client.beginSession();
                    // Set last inside the guarded block, so the label only switches once
                    // beginSession has returned without throwing.
                    Connect.Text = "Trennen";
                });
            }
            
        }

        #region Windows Forms Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.licenseserver = new System.Windows.Forms.Button();
            this.componentsBtn = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.Connect = new System.Windows.Forms.Button();
            this.serverSettings = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // licenseserver
            // 
            this.licenseserver.Location = new System.Drawing.Point(4, 40);
            this.licenseserver.Name = "licenseserver";
            this.licenseserver.Size = new System.Drawing.Size(187, 36);
            this.licenseserver.TabIndex = 0;
            this.licenseserver.Text = "LizenServer";
            this.licenseserver.UseVisualStyleBackColor = true;
            this.licenseserver.Click += new System.EventHandler(this.licenseserver_Click);
            // 
            // componentsBtn
            // 
            this.componentsBtn.Location = new System.Drawing.Point(4, 82);
            this.componentsBtn.Name = "componentsBtn";
            this.componentsBtn.Size = new System.Drawing.Size(187, 36);
            this.componentsBtn.TabIndex = 1;
            this.componentsBtn.Text = "Components";
            this.componentsBtn.UseVisualStyleBackColor = true;
            this.componentsBtn.Click += new System.EventHandler(this.componentsBtn_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(153, 12);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(38, 22);
            this.button1.TabIndex = 2;
            this.button1.Text = "top";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // Connect
            // 
            this.Connect.Location = new System.Drawing.Point(4, 12);
            this.Connect.Name = "Connect";
            this.Connect.Size = new System.Drawing.Size(97, 22);
            this.Connect.TabIndex = 3;
            this.Connect.Text = "Connect";
            this.Connect.UseVisualStyleBackColor = true;
            this.Connect.Click += new System.EventHandler(this.Connect_Click);
            // 
            // serverSettings
            // 
            this.serverSettings.Location = new System.Drawing.Point(101, 12);
            this.serverSettings.Name = "serverSettings";
            this.serverSettings.Size = new System.Drawing.Size(38, 22);
            this.serverSettings.TabIndex = 4;
            this.serverSettings.Text = "...";
            this.serverSettings.UseVisualStyleBackColor = true;
            this.serverSettings.Click += new System.EventHandler(this.serverSettings_Click);
            // 
            // AdminMainPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(193, 128);
            this.Controls.Add(this.serverSettings);
            this.Controls.Add(this.Connect);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.componentsBtn);
            this.Controls.Add(this.licenseserver);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdminMainPage";
            this.Text = "AdminMainPage";
            this.Load += new System.EventHandler(this.AdminMainPage_Load);
            this.ResumeLayout(false);

        }
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button licenseserver;
        private System.Windows.Forms.Button componentsBtn;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button Connect;
        private System.Windows.Forms.Button serverSettings;

        #endregion
	}
}
