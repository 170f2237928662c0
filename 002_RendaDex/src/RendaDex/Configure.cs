namespace RendaDex
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Configuration;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Settings dialog. Callers fill the fields through the Set methods before showing it and read
	/// them back through the Get methods, since the Save and Cancel handlers do nothing.
	/// </summary>
	public class Configure : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox AlertSoundPath;
		private System.Windows.Forms.CheckBox onlyMonitorStatus;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button button1;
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
			bool finalizeCalled = false;
			try
			{
				// If InitializeComponent throws, the flag stays false and the partly built form is
				// disposed, so no half-made window handle is left behind.
				InitializeComponent();
				finalizeCalled = true;
			}
			finally
			{
				if (!finalizeCalled)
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
		public void SetMonitorStatus([MarshalAs(UnmanagedType.U1)] bool bSSL)
		{
			if (bSSL)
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
			// Throws FormatException on empty or non-numeric text and OverflowException outside
			// the Int32 range; the int is returned boxed as a ValueType.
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
			this.AlertSoundPath.Text = AlertSoundPath;
		}

		[System.Diagnostics.DebuggerNonUserCode]
		private void DisposeComponents()
		{
			System.ComponentModel.Container next = components;
			if (next != null)
			{
				next.Dispose();
			}
		}

		[System.Diagnostics.DebuggerNonUserCode]
		private void InitializeComponent()
		{
			this.button1 = new System.Windows.Forms.Button();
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

			// button1
			this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
			System.Drawing.Point point = new System.Drawing.Point(12, 191);
			this.button1.Location = point;
			this.button1.Name = "button1";
			System.Drawing.Size size = new System.Drawing.Size(75, 23);
			this.button1.Size = size;
			this.button1.TabIndex = 0;
			this.button1.Text = "Save";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.ClickSave);

			// ButtonCancel
			this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			System.Drawing.Point point2 = new System.Drawing.Point(301, 191);
			this.ButtonCancel.Location = point2;
			this.ButtonCancel.Name = "ButtonCancel";
			System.Drawing.Size size2 = new System.Drawing.Size(75, 23);
			this.ButtonCancel.Size = size2;
			this.ButtonCancel.TabIndex = 1;
			this.ButtonCancel.Text = "Cancel";
			this.ButtonCancel.UseVisualStyleBackColor = true;
			this.ButtonCancel.Click += new System.EventHandler(this.ClickCancel);

			// label1
			this.label1.AutoSize = true;
			System.Drawing.Point point3 = new System.Drawing.Point(12, 12);
			this.label1.Location = point3;
			this.label1.Name = "label1";
			System.Drawing.Size size3 = new System.Drawing.Size(56, 13);
			this.label1.Size = size3;
			this.label1.TabIndex = 3;
			this.label1.Text = "QUARALOR Host";

			// m_sHost
			System.Drawing.Point point4 = new System.Drawing.Point(112, 9);
			this.m_sHost.Location = point4;
			this.m_sHost.Name = "INMHost";
			System.Drawing.Size size4 = new System.Drawing.Size(201, 20);
			this.m_sHost.Size = size4;
			this.m_sHost.TabIndex = 4;

			// m_iPort
			System.Drawing.Point point5 = new System.Drawing.Point(112, 35);
			this.m_iPort.Location = point5;
			this.m_iPort.Name = "INMPort";
			System.Drawing.Size size5 = new System.Drawing.Size(201, 20);
			this.m_iPort.Size = size5;
			this.m_iPort.TabIndex = 6;

			// label2
			this.label2.AutoSize = true;
			System.Drawing.Point point6 = new System.Drawing.Point(12, 38);
			this.label2.Location = point6;
			this.label2.Name = "label2";
			System.Drawing.Size size6 = new System.Drawing.Size(95, 13);
			this.label2.Size = size6;
			this.label2.TabIndex = 5;
			this.label2.Text = "Web interface port";

			// m_sAPIKey
			System.Drawing.Point point7 = new System.Drawing.Point(112, 84);
			this.m_sAPIKey.Location = point7;
			this.m_sAPIKey.Name = "API Key";
			System.Drawing.Size size7 = new System.Drawing.Size(201, 20);
			this.m_sAPIKey.Size = size7;
			this.m_sAPIKey.TabIndex = 8;

			// label3
			this.label3.AutoSize = true;
			System.Drawing.Point point8 = new System.Drawing.Point(12, 87);
			this.label3.Location = point8;
			this.label3.Name = "label3";
			System.Drawing.Size size8 = new System.Drawing.Size(77, 13);
			this.label3.Size = size8;
			this.label3.TabIndex = 7;
			this.label3.Text = "User API Key";

			// m_bUseSSL
			this.m_bUseSSL.AutoSize = true;
			System.Drawing.Point point9 = new System.Drawing.Point(112, 61);
			this.m_bUseSSL.Location = point9;
			this.m_bUseSSL.Name = "useSSL";
			System.Drawing.Size size9 = new System.Drawing.Size(159, 17);
			this.m_bUseSSL.Size = size9;
			this.m_bUseSSL.TabIndex = 11;
			this.m_bUseSSL.Text = "Connect to QUARALOR using SSL ";
			this.m_bUseSSL.UseVisualStyleBackColor = true;

			// label5
			this.label5.AutoSize = true;
			System.Drawing.Point point10 = new System.Drawing.Point(12, 65);
			this.label5.Location = point10;
			this.label5.Name = "label5";
			System.Drawing.Size size10 = new System.Drawing.Size(27, 13);
			this.label5.Size = size10;
			this.label5.TabIndex = 12;
			this.label5.Text = "SSL";

			// AlertSoundPath
			System.Drawing.Point point11 = new System.Drawing.Point(112, 136);
			this.AlertSoundPath.Location = point11;
			this.AlertSoundPath.Name = "AlertSoundPath";
			System.Drawing.Size size11 = new System.Drawing.Size(201, 20);
			this.AlertSoundPath.Size = size11;
			this.AlertSoundPath.TabIndex = 14;

			// label6
			this.label6.AutoSize = true;
			System.Drawing.Point point12 = new System.Drawing.Point(12, 143);
			this.label6.Location = point12;
			this.label6.Name = "label6";
			System.Drawing.Size size12 = new System.Drawing.Size(84, 13);
			this.label6.Size = size12;
			this.label6.TabIndex = 13;
			this.label6.Text = "Alert sound path";

			// onlyMonitorStatus
			this.onlyMonitorStatus.AutoSize = true;
			System.Drawing.Point point13 = new System.Drawing.Point(112, 162);
			this.onlyMonitorStatus.Location = point13;
			this.onlyMonitorStatus.Name = "onlyMonitorStatus";
			System.Drawing.Size size13 = new System.Drawing.Size(133, 17);
			this.onlyMonitorStatus.Size = size13;
			this.onlyMonitorStatus.TabIndex = 15;
			this.onlyMonitorStatus.Text = "Poll only monitor status";
			this.onlyMonitorStatus.UseVisualStyleBackColor = true;

			// Configure
			System.Drawing.SizeF scaleSize = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleDimensions = scaleSize;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			System.Drawing.Size clientSize = new System.Drawing.Size(388, 226);
			this.ClientSize = clientSize;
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
			this.Controls.Add(this.button1);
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
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool flag)
		{
			// The early return still runs the finally, so base.Dispose(true) runs even when
			// disposing components throws; the trailing call runs only on the finalizer path.
			if (flag)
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
			base.Dispose(false);
		}
	}
}
