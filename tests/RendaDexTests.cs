/*
 * Checks the RendaDex configuration dialog's getter and setter pairs and its log window. The port
 * is typed into the INMPort text box and parsed on every GetPort call. An empty or non-numeric
 * entry throws FormatException. Closing the log window only hides it.
 */
using System;
using System.Windows.Forms;
using RendaDex;
using Xunit;

namespace Tests
{
	public class RendaDexTests
	{
		[Fact]
		public void ConfigureRoundTripsItsValuesAndRejectsABadPort()
		{
			using (var dlg = new Configure())
			{
				dlg.SetHostname("monitor.local");
				dlg.SetAPIKey("KEY-1");
				dlg.SetSSL(true);
				dlg.SetMonitorStatus(true);
				dlg.SetAlertSoundPath("/tmp/alert.wav");
				var port = (TextBox)dlg.Controls["INMPort"];
				port.Text = "8443";
				Assert.Equal("monitor.local", dlg.GetHostname());
				Assert.Equal("KEY-1", dlg.GetAPIKey());
				Assert.True(dlg.GetSSL());
				Assert.True(dlg.GetMonitorStatus());
				Assert.Equal("/tmp/alert.wav", dlg.GetAlertSoundPath());
				// GetPort parses the box's text at call time, so "8443" comes back as 8443.
				Assert.Equal(8443, (int)dlg.GetPort());
				dlg.SetSSL(false);
				Assert.False(dlg.GetSSL());
				port.Text = "";
				Assert.Throws<FormatException>(() => dlg.GetPort());
				port.Text = "80a";
				Assert.Throws<FormatException>(() => dlg.GetPort());
			}
		}

		[Fact]
		public void LogViewLoadsItsArtAndACloseHidesItKeepingItsRows()
		{
			using (var view = new LogView())
			{
				Assert.NotNull(view.Icon);
				Assert.NotNull(view.BackgroundImage);
				Assert.Equal(5, view.LogListView.Columns.Count);
				view.LogListView.Items.Add(new ListViewItem(new[] { "12:00", "net", "obj", "mon", "down" }));
				view.Show();
				Application.DoEvents();
				// Close must hide the window rather than dispose it, so its rows survive and it
				// can be shown again.
				view.Close();
				Application.DoEvents();
				Assert.False(view.Visible);
				Assert.False(view.IsDisposed);
				Assert.Single(view.LogListView.Items);
			}
		}
	}
}
