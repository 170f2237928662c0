/*
 * Settings dialog that a caller fills through the Set methods, shows, and reads back through the
 * Get methods: host, port, API key, SSL flag, alert sound path and a monitor-status-only flag.
 * Save and Cancel carry DialogResult.OK and DialogResult.Cancel, so ShowDialog reports which
 * button closed the form while their Click handlers do nothing. Every value lives only in the
 * controls, so it must be read before the form is disposed.
 */
namespace RendaDex
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Configuration;
	using System.Runtime.InteropServices;

	public class Configure : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox AlertSoundPath;
		private System.Windows.Forms.CheckBox onlyMonitorStatus;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button ButtonSave;
		private System.Windows.Forms.Button ButtonCancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox m_sHost;
		private System.Windows.Forms.TextBox m_iPort;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox m_sAPIKey;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.CheckBox m_bUseSSL;
		private System.Windows.Forms.Label label5;
		private System.ComponentModel.Container components;

		[System.Diagnostics.DebuggerNonUserCode]
		public Configure()
		{
			// If InitializeComponent throws, initialized stays false and the finally block
			// disposes the partly built form before the exception reaches the caller.
			bool initialized = false;
			try
			{
				InitializeComponent();
				initialized = true;
			}
			finally
			{
				if (!initialized)
				{
					base.Dispose(true);
				}
			}
		}

		[System.Diagnostics.DebuggerNonUserCode]
		public void SetSSL([MarshalAs(UnmanagedType.U1)] bool bSSL)
		{
			if (bSSL)
			{
				m_bUseSSL.Checked = true;
			}
			else
			{
				m_bUseSSL.Checked = false;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		[System.Diagnostics.DebuggerNonUserCode]
		public bool GetSSL()
		{
			return m_bUseSSL.Checked;
		}

		[System.Diagnostics.DebuggerNonUserCode]
		public void SetMonitorStatus([MarshalAs(UnmanagedType.U1)] bool bMonitorStatus)
		{
			if (bMonitorStatus)
			{
				onlyMonitorStatus.Checked = true;
			}
			else
			{
				onlyMonitorStatus.Checked = false;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		[System.Diagnostics.DebuggerNonUserCode]
		public bool GetMonitorStatus()
		{
			return onlyMonitorStatus.Checked;
		}

		[System.Diagnostics.DebuggerNonUserCode]
		public void SetHostname(string Hostname)
		{
			m_sHost.Text = Hostname;
		}

		[System.Diagnostics.DebuggerNonUserCode]
		public void SetAPIKey(string sAPIKey)
		{
			m_sAPIKey.Text = sAPIKey;
		}

		[System.Diagnostics.DebuggerNonUserCode]
		public string GetHostname()
		{
			return m_sHost.Text;
		}

		[System.Diagnostics.DebuggerNonUserCode]
		public ValueType GetPort()
		{
			// Convert.ToInt32 parses the box text: "8443" gives 8443, returned boxed as ValueType.
			// Empty or non-numeric text throws FormatException, and a number outside the Int32
			// range throws OverflowException.
			return Convert.ToInt32(m_iPort.Text);
		}

		[System.Diagnostics.DebuggerNonUserCode]
		public string GetAPIKey()
		{
			return m_sAPIKey.Text;
		}

		[System.Diagnostics.DebuggerNonUserCode]
		public string GetAlertSoundPath()
		{
			return AlertSoundPath.Text;
		}

		[System.Diagnostics.DebuggerNonUserCode]
		public void SetAlertSoundPath(string AlertSoundPath)
		{
			// The parameter has the same name as the text box field, so this. is needed to reach
			// the control.
			this.AlertSoundPath.Text = AlertSoundPath;
		}

		[System.Diagnostics.DebuggerNonUserCode]
		private void DisposeComponents()
		{
			if (components != null)
			{
				components.Dispose();
			}
		}

		[System.Diagnostics.DebuggerNonUserCode]
		private void InitializeComponent()
		{
			this.ButtonSave = new System.Windows.Forms.Button();
			this.ButtonCancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.m_sHost = new System.Windows.Forms.TextBox();
			this.m_iPort = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.m_sAPIKey = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.m_bUseSSL = new System.Windows.Forms.CheckBox();
			this.label5 = new System.Windows.Forms.Label();
			this.AlertSoundPath = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.onlyMonitorStatus = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();

			// ButtonSave
			this.ButtonSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ButtonSave.Location = new System.Drawing.Point(12, 191);
			this.ButtonSave.Name = "ButtonSave";
			this.ButtonSave.Size = new System.Drawing.Size(75, 23);
			this.ButtonSave.TabIndex = 0;
			this.ButtonSave.Text = "Save";
			this.ButtonSave.UseVisualStyleBackColor = true;
			this.ButtonSave.Click += new System.EventHandler(this.ClickSave);

			// ButtonCancel
			this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ButtonCancel.Location = new System.Drawing.Point(301, 191);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
			this.ButtonCancel.TabIndex = 1;
			this.ButtonCancel.Text = "Cancel";
			this.ButtonCancel.UseVisualStyleBackColor = true;
			this.ButtonCancel.Click += new System.EventHandler(this.ClickCancel);

			// label1
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = "QUARALOR Host";

			// m_sHost
			this.m_sHost.Location = new System.Drawing.Point(112, 9);
			this.m_sHost.Name = "INMHost";
			this.m_sHost.Size = new System.Drawing.Size(201, 20);
			this.m_sHost.TabIndex = 4;

			// m_iPort
			this.m_iPort.Location = new System.Drawing.Point(112, 35);
			this.m_iPort.Name = "INMPort";
			this.m_iPort.Size = new System.Drawing.Size(201, 20);
			this.m_iPort.TabIndex = 6;

			// label2
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 38);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(95, 13);
			this.label2.TabIndex = 5;
			this.label2.Text = "Web interface port";

			// m_sAPIKey
			this.m_sAPIKey.Location = new System.Drawing.Point(112, 84);
			this.m_sAPIKey.Name = "API Key";
			this.m_sAPIKey.Size = new System.Drawing.Size(201, 20);
			this.m_sAPIKey.TabIndex = 8;

			// label3
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 87);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(77, 13);
			this.label3.TabIndex = 7;
			this.label3.Text = "User API Key";

			// m_bUseSSL
			this.m_bUseSSL.AutoSize = true;
			this.m_bUseSSL.Location = new System.Drawing.Point(112, 61);
			this.m_bUseSSL.Name = "useSSL";
			this.m_bUseSSL.Size = new System.Drawing.Size(159, 17);
			this.m_bUseSSL.TabIndex = 11;
			this.m_bUseSSL.Text = "Connect to QUARALOR using SSL ";
			this.m_bUseSSL.UseVisualStyleBackColor = true;

			// label5
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(12, 65);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(27, 13);
			this.label5.TabIndex = 12;
			this.label5.Text = "SSL";

			// AlertSoundPath
			this.AlertSoundPath.Location = new System.Drawing.Point(112, 136);
			this.AlertSoundPath.Name = "AlertSoundPath";
			this.AlertSoundPath.Size = new System.Drawing.Size(201, 20);
			this.AlertSoundPath.TabIndex = 14;

			// label6
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(12, 143);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(84, 13);
			this.label6.TabIndex = 13;
			this.label6.Text = "Alert sound path";

			// onlyMonitorStatus
			this.onlyMonitorStatus.AutoSize = true;
			this.onlyMonitorStatus.Location = new System.Drawing.Point(112, 162);
			this.onlyMonitorStatus.Name = "onlyMonitorStatus";
			this.onlyMonitorStatus.Size = new System.Drawing.Size(133, 17);
			this.onlyMonitorStatus.TabIndex = 15;
			this.onlyMonitorStatus.Text = "Poll only monitor status";
			this.onlyMonitorStatus.UseVisualStyleBackColor = true;

			// Configure
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(388, 226);
			this.Controls.Add(this.onlyMonitorStatus);
			this.Controls.Add(this.AlertSoundPath);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.m_bUseSSL);
			this.Controls.Add(this.m_sAPIKey);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.m_iPort);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.m_sHost);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.ButtonCancel);
			this.Controls.Add(this.ButtonSave);
			this.MaximizeBox = false;
			this.Name = "Configure";
			this.ShowIcon = false;
			this.Text = "Configuration";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void ClickCancel(object sender, System.EventArgs e)
		{
		}

		private void ClickSave(object sender, System.EventArgs e)
		{
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// When disposing, the components container is released first; base.Dispose(true) sits
			// in finally so it still runs if that throws, and the return skips the
			// base.Dispose(false) below, so the base is disposed only once.
			if (disposing)
			{
				try
				{
					DisposeComponents();
					return;
				}
				finally
				{
					base.Dispose(true);
				}
			}
			// Finalizer path: managed components are left alone and only the base form cleans up.
			base.Dispose(false);
		}
	}
}
