// The RendaDex library's example: fills Configure, shows it, prints what it holds, then shows LogView.
using System;
using System.Windows.Forms;
using RendaDex;

class Example
{
	[STAThread]
	static void Main()
	{
		Configure dlg = new Configure();
		dlg.SetHostname("localhost");
		dlg.SetAPIKey("example-key");
		dlg.SetSSL(false);
		dlg.SetMonitorStatus(true);
		dlg.SetAlertSoundPath("/usr/share/sounds/alert.wav");
		// Blocks until the dialog closes; every Get call below reads what the user left in it.
		dlg.ShowDialog();
		Console.WriteLine("Host: " + dlg.GetHostname());
		// Both exceptions print the same placeholder, so a port that does not parse does not end
		// the example.
		try { Console.WriteLine("Port: " + dlg.GetPort()); }
		catch (FormatException) { Console.WriteLine("Port: (not a number)"); }
		catch (OverflowException) { Console.WriteLine("Port: (not a number)"); }
		Console.WriteLine("SSL: " + dlg.GetSSL());
		Console.WriteLine("API key: " + dlg.GetAPIKey());
		Console.WriteLine("Alert sound: " + dlg.GetAlertSoundPath());
		Console.WriteLine("Only monitor status: " + dlg.GetMonitorStatus());

		LogView log = new LogView();
		log.LogListView.Items.Add(new ListViewItem(new string[] { DateTime.Now.ToString("T"), "Head office", "Router A", "Ping", "Down" }));
		log.LogListView.Items.Add(new ListViewItem(new string[] { DateTime.Now.ToString("T"), "Head office", "Router A", "Ping", "Up" }));
		// Application.Run() below has no main form, so its loop ends only when this handler calls
		// ExitThread after the window becomes invisible.
		log.VisibleChanged += delegate { if (!log.Visible) Application.ExitThread(); };
		log.Show();
		Application.Run();
		// The form object outlives the loop, so its rows can still be counted here.
		Console.WriteLine("LogView hidden, " + log.LogListView.Items.Count + " rows kept.");
	}
}
