using System;
using System.Windows.Forms;
using nsGARNOTIA;
using Xunit;

namespace Tests
{
	public class CrashTests
	{
		// Main hands UI-thread exceptions to UnhandledExceptions.OnUnhandled: the user is told
		// (OK answers the message box) and the form keeps running.
		[Fact]
		public void UiThreadExceptionIsToldAndTheProgramGoesOn()
		{
			Modal.Reset();
			Modal.Answer(f => { f.DialogResult = DialogResult.OK; return true; });
			Form form = new Form();
			int resizes = 0;
			form.Resize += (s, e) => { if (resizes++ == 0) throw new InvalidOperationException("resize failed"); };
			Application.ThreadException += UnhandledExceptions.OnUnhandled;
			try
			{
				form.Show();
				Application.DoEvents();
				form.Width += 50; // the window procedure raises Resize
				form.Width += 50;
			}
			finally
			{
				Application.ThreadException -= UnhandledExceptions.OnUnhandled;
			}
			Assert.Contains("The reason was \"resize failed\"", Modal.Seen[0]);
			Assert.True(resizes >= 2 && form.Visible);
			form.Close();
			Assert.Throws<InvalidOperationException>(Modal.ThrowError);
		}
	}
}
