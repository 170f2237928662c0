using System;
using System.Threading;
using System.Windows.Forms;
using nsGARNOTIA;
using Xunit;

namespace Tests
{
	public class CrashTests
	{
		// Main hands UI-thread exceptions to UnhandledExceptions.OnUnhandled: the user is told
		// (the message box gets its default answer, OK) and the form keeps running.
		[Fact]
		public void UiThreadExceptionIsToldAndTheProgramGoesOn()
		{
			Modal.Reset();
			Form form = new Form();
			int paints = 0;
			form.Paint += (s, e) => { if (paints++ == 0) throw new InvalidOperationException("paint failed"); };
			Application.ThreadException += UnhandledExceptions.OnUnhandled;
			try
			{
				form.Show();
				for (int i = 0; i < 200 && paints < 2; i++)
				{
					form.Invalidate();
					Application.DoEvents();
					Thread.Sleep(20);
				}
			}
			finally
			{
				Application.ThreadException -= UnhandledExceptions.OnUnhandled;
			}
			Assert.Contains("The reason was \"paint failed\"", Modal.Seen[0]);
			Assert.True(paints >= 2 && form.Visible);
			form.Close();
			Assert.Throws<InvalidOperationException>(Modal.ThrowError);
		}
	}
}
