/*
 * Prefills the server fields from AppSettings when the dialog is built. OK and Cancel close the
 * modal dialog through their DialogResult, after which the caller reads the entered values back
 * through three properties. Each property reads the text boxes at the moment it is read, so the
 * port is parsed on every read and nothing is checked when OK is pressed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

namespace nsGARNOTIA
{
    /// <summary>
    /// Asks for the user name, password and QUARALOR server. Host, port and SSL start from the
    /// saved settings. Reading Settings, Credential or HostInfo throws when the port is not a
    /// number or the user name is empty; the login loop counts that as a failed attempt.
    /// </summary>
    public class LoginDlg : Form
    {
        public LoginDlg()
        {
            try
            {
                InitializeComponent();

                m_settings = new AppSettings();
                // Loaded before the boxes are filled; a failure here disposes the form through the
                // catch below and passes the exception on.
                m_settings.Load();
                textBoxHost.Text = m_settings.hostName;
                textBoxPort.Text = m_settings.portNo.ToString();
                checkBoxSSL.Checked = m_settings.useSSL;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private Label labelUserName;
        private TextBox textBoxUserName;
        private Label labelPassword;
        private TextBox textBoxPassword;
        private Label labelHost;
        private TextBox textBoxHost;
        private Label labelPort;
        private TextBox textBoxPort;
        private CheckBox checkBoxSSL;
        private Button buttonOK;
        private Button buttonCancel;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private Container components;

        private AppSettings m_settings;

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelUserName = new Label();
            this.textBoxUserName = new TextBox();
            this.labelPassword = new Label();
            this.textBoxPassword = new TextBox();
            this.labelHost = new Label();
            this.textBoxHost = new TextBox();
            this.labelPort = new Label();
            this.textBoxPort = new TextBox();
            this.checkBoxSSL = new CheckBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // labelUserName
            // 
            this.labelUserName.AutoSize = true;
            this.labelUserName.Location = new Point(12, 15);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.Size = new Size(61, 13);
            this.labelUserName.TabIndex = 0;
            this.labelUserName.Text = "&User name:";
            // 
            // textBoxUserName
            // 
            this.textBoxUserName.Location = new Point(100, 12);
            this.textBoxUserName.Name = "textBoxUserName";
            this.textBoxUserName.Size = new Size(180, 20);
            this.textBoxUserName.TabIndex = 1;
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new Point(12, 41);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new Size(56, 13);
            this.labelPassword.TabIndex = 2;
            this.labelPassword.Text = "&Password:";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new Point(100, 38);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new Size(180, 20);
            this.textBoxPassword.TabIndex = 3;
            // 
            // labelHost
            // 
            this.labelHost.AutoSize = true;
            this.labelHost.Location = new Point(12, 67);
            this.labelHost.Name = "labelHost";
            this.labelHost.Size = new Size(71, 13);
            this.labelHost.TabIndex = 4;
            this.labelHost.Text = "&Server name:";
            // 
            // textBoxHost
            // 
            this.textBoxHost.Location = new Point(100, 64);
            this.textBoxHost.Name = "textBoxHost";
            this.textBoxHost.Size = new Size(180, 20);
            this.textBoxHost.TabIndex = 5;
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.Location = new Point(12, 93);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new Size(29, 13);
            this.labelPort.TabIndex = 6;
            this.labelPort.Text = "P&ort:";
            // 
            // textBoxPort
            // 
            this.textBoxPort.Location = new Point(100, 90);
            this.textBoxPort.Name = "textBoxPort";
            this.textBoxPort.Size = new Size(60, 20);
            this.textBoxPort.TabIndex = 7;
            // 
            // checkBoxSSL
            // 
            this.checkBoxSSL.AutoSize = true;
            this.checkBoxSSL.Location = new Point(180, 92);
            this.checkBoxSSL.Name = "checkBoxSSL";
            this.checkBoxSSL.Size = new Size(68, 17);
            this.checkBoxSSL.TabIndex = 8;
            this.checkBoxSSL.Text = "Use SS&L";
            this.checkBoxSSL.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(124, 124);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 9;
            this.buttonOK.Text = "&Ok";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(205, 124);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 10;
            this.buttonCancel.Text = "&Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // LoginDlg
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(292, 159);
            this.Controls.Add(this.labelUserName);
            this.Controls.Add(this.textBoxUserName);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.labelHost);
            this.Controls.Add(this.textBoxHost);
            this.Controls.Add(this.labelPort);
            this.Controls.Add(this.textBoxPort);
            this.Controls.Add(this.checkBoxSSL);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Log on to QUARALOR";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// The loaded settings with the entered host, port and SSL.
        /// </summary>
        public AppSettings Settings
        {
            get
            {
                m_settings.hostName = textBoxHost.Text;
                // Writes into the instance loaded in the constructor and returns that same object.
                // If the port does not parse, hostName has already been overwritten while portNo
                // and useSSL keep their loaded values.
                m_settings.portNo = int.Parse(textBoxPort.Text);
                m_settings.useSSL = checkBoxSSL.Checked;
                return m_settings;
            }
        }

        public NetworkCredential Credential
        {
            get
            {
                // Only an empty name is refused; a name made of spaces and an empty password both
                // pass.
                if (textBoxUserName.Text.Length == 0)
                    throw new ArgumentException("No user name entered.");
                return new NetworkCredential(textBoxUserName.Text, textBoxPassword.Text);
            }
        }

        public NetworkHostInfo HostInfo
        {
            get
            {
                // A fresh object on each read, filled from the boxes and separate from m_settings,
                // so changing it leaves Settings unchanged.
                NetworkHostInfo hostInfo = new NetworkHostInfo();
                hostInfo.HostName = textBoxHost.Text;
                hostInfo.PortNo = int.Parse(textBoxPort.Text);
                hostInfo.useSSL = checkBoxSSL.Checked;
                return hostInfo;
            }
        }
    }
}
