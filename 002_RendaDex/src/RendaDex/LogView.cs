/*
 * A log window that lists entries in a five-column details ListView: time, network, object,
 * monitor and log text. LogListView is public so other code can add rows. Closing is cancelled and
 * the window is only hidden, so the same instance can be shown again. An enabled timer raises a
 * tick every 10 seconds into an empty handler.
 */
namespace RendaDex
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Runtime.InteropServices;

	public class LogView : System.Windows.Forms.Form
	{
		public System.Windows.Forms.ListView LogListView;
		private System.Windows.Forms.ColumnHeader Time;
		private System.Windows.Forms.ColumnHeader Network;
		private System.Windows.Forms.ColumnHeader Object;
		private System.Windows.Forms.ColumnHeader Monitor;
		private System.Windows.Forms.ColumnHeader Logtext;
		private System.Windows.Forms.Timer UpdateTimer;
		private System.ComponentModel.IContainer components;

		[System.Diagnostics.DebuggerNonUserCode]
		public LogView()
		{
			bool initialized = false;
			try
			{
				InitializeComponent();

				// App Icon laden
				System.Resources.ResourceManager resources = new System.Resources.ResourceManager("RendaDex.icons", System.Reflection.Assembly.GetExecutingAssembly());
				// The icon is loaded after InitializeComponent; if the resource lookup throws,
				// initialized stays false and the finally block disposes the form.
				this.Icon = resources.GetObject("app") as System.Drawing.Icon;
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogView));
			this.LogListView = new System.Windows.Forms.ListView();
			this.Time = new System.Windows.Forms.ColumnHeader();
			this.Network = new System.Windows.Forms.ColumnHeader();
			this.Object = new System.Windows.Forms.ColumnHeader();
			this.Monitor = new System.Windows.Forms.ColumnHeader();
			this.Logtext = new System.Windows.Forms.ColumnHeader();
			this.UpdateTimer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();

			// LogListView
			this.LogListView.AllowColumnReorder = true;
			this.LogListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.LogListView.BackgroundImageTiled = true;
			this.LogListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.Time,
			this.Network,
			this.Object,
			this.Monitor,
			this.Logtext});
			this.LogListView.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LogListView.FullRowSelect = true;
			this.LogListView.GridLines = true;
			this.LogListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.LogListView.Location = new System.Drawing.Point(3, 12);
			this.LogListView.MultiSelect = false;
			this.LogListView.Name = "LogListView";
			this.LogListView.Size = new System.Drawing.Size(870, 249);
			this.LogListView.TabIndex = 0;
			this.LogListView.UseCompatibleStateImageBehavior = false;
			this.LogListView.View = System.Windows.Forms.View.Details;

			// Time
			this.Time.Text = "Time";
			this.Time.Width = 135;

			// Network
			this.Network.Text = "Network";
			this.Network.Width = 81;

			// Object
			this.Object.Text = "Object";
			this.Object.Width = 92;

			// Monitor
			this.Monitor.Text = "Monitor";
			this.Monitor.Width = 99;

			// Logtext
			this.Logtext.Text = "Log text";
			this.Logtext.Width = 438;

			// UpdateTimer
			this.UpdateTimer.Enabled = true;
			this.UpdateTimer.Interval = 10000;
			this.UpdateTimer.Tick += new System.EventHandler(this.UpdateTimer_Tick);

			// LogView
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.ClientSize = new System.Drawing.Size(885, 273);
			this.Controls.Add(this.LogListView);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LogView";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Text = "Log view";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnClose);
			this.ResumeLayout(false);
		}

		private void UpdateTimer_Tick(object sender, System.EventArgs e)
		{
		}

		private void OnClose(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Cancelling the close keeps the form and its list rows alive, so a later Show reuses
			// this instance instead of failing on a disposed form.
			e.Cancel = true;

			this.Hide();
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// The components container owns UpdateTimer, so disposing it here also stops and
			// releases the timer.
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
			base.Dispose(false);
		}
	}
}
