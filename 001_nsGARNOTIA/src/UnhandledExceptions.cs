using System;
using System.Threading;
using System.Windows.Forms;

namespace nsGARNOTIA {
	/// <summary>
	/// Handler of exceptions thrown on the UI thread (Application.ThreadException, attached in main).
	/// </summary>
	internal class UnhandledExceptions {
		// Tells the user what failed; the message loop then goes on and the program keeps running.
		public static void OnUnhandled(object sender, ThreadExceptionEventArgs e) {
			MessageBox.Show("The command you initiated failed to execute.\nThe reason was \"" + e.Exception.Message + "\".\nPlease try again.", MessageBox_Consts.DefaultCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
	}
}
