/*
 * Drives the Tools > Options dialog and the Delete key in a running editor. Options queues an
 * answer that fills fields on three pages of the dialog and clicks a named button. Saved then
 * reads what was actually persisted, through a freshly loaded AppSettings. Each settings test
 * snapshots the stored settings first and writes them back in a finally block, so the other tests
 * see the original values.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using nsGARNOTIA;
using Xunit;

namespace Tests
{
	public class OptionsTests
	{
		static Control Find(Form dlg, string page, string name)
		{
			// Several pages reuse the same control names, e.g. textBox1, so the search is scoped
			// to the named page first.
			return dlg.Controls.Find(page, true)[0].Controls.Find(name, true)[0];
		}

		// Tools > Options: the host, port, cache folder and blue background typed in, then the button.
		static void Options(Editor ed, string button, string host, string port, string cache, string blueIcon)
		{
			Modal.Answer(f =>
			{
				// Other forms are left unanswered by returning false.
				if (!(f is OptionsDlg))
					return false;
				Find(f, "ConnectionData", "textBox1").Text = host;
				Find(f, "ConnectionData", "textBox2").Text = port;
				Find(f, "FolderStructure", "textBox1").Text = cache;
				ComboBox blue = (ComboBox)Find(f, "IconBackgrounds", "comboBox1");
				// FindStringExact returns -1 when the item is missing, which clears the selection.
				blue.SelectedIndex = blue.FindStringExact(blueIcon);
				((Button)f.Controls[button]).PerformClick();
				return true;
			});
			ed.Impl.ToolsOptionsHandler();
			Modal.ThrowError();
		}

		static object[] Saved()
		{
			AppSettings s = new AppSettings();
			s.Load();
			// The settings come from a new instance, not from the editor's own copy, so only saved
			// values count.
			return new object[] { s.hostName, s.portNo, s.cacheFolderPath, s.icon_bg_blue };
		}

		// OK wipes the icon settings that the stand-in lacks: put the editor's settings back.
		static void Restore(Editor ed, AppSettings old)
		{
			// Every public field is copied back by reflection, so fields the dialog did not show
			// are restored too.
			foreach (FieldInfo f in typeof(AppSettings).GetFields())
				f.SetValue(ed.App.Settings, f.GetValue(old));
			ed.App.SaveSettings();
		}

		[Fact]
		public void OkSavesEveryPageCancelNothing()
		{
			using (Editor ed = Editor.Start())
			{
				AppSettings old = new AppSettings();
				old.Load();
				string cache = ed.Folder + "/other";
				try
				{
					object[] before = Saved();
					Options(ed, "m_cancelButton", "elsewhere", "4711", cache, "bg_green.png");
					// Cancel must leave every stored value unchanged.
					Assert.Equal(before, Saved());
					Options(ed, "m_okButton", "elsewhere", "4711", cache, "bg_green.png");
					// The port is stored as the integer 4711, not as text.
					Assert.Equal(new object[] { "elsewhere", 4711, cache, "bg_green.png" }, Saved());
				}
				finally
				{
					Restore(ed, old);
				}
			}
		}

		[Fact]
		public void APortThatIsNoNumberBecomes8080()
		{
			using (Editor ed = Editor.Start())
			{
				AppSettings old = new AppSettings();
				old.Load();
				try
				{
					Options(ed, "m_okButton", "localhost", "80x", ed.CacheFolder, "bg_green.png");
					// "80x" does not parse as a number, and the saved port falls back to 8080.
					Assert.Equal(8080, ed.App.Settings.portNo);
				}
				finally
				{
					Restore(ed, old);
				}
			}
		}

		// The Delete key as the message loop hands it to the focused control.
		static bool PressDelete(Control c)
		{
			c.Focus();
			Assert.True(c.Focused);
			// 0x100 is the Windows key-down message; PreProcessMessage returns true when the
			// control consumed the key.
			Message msg = Message.Create(c.Handle, 0x100, (IntPtr)Keys.Delete, IntPtr.Zero);
			return c.PreProcessMessage(ref msg);
		}

		[Fact]
		public void DeleteKeyDeletesTheSelectionFromTheMapNotFromAPropertyTextBox()
		{
			using (Editor ed = Editor.Start())
			{
				MapDocument doc = ed.App.ActiveDocument;
				doc.SelectedNode = doc.DeviceNodes[0];
				doc.UpdateAllViews();
				int entities = doc.EntityNodes.Count;
				TextBox box = FirstEnabledTextBox(ed.Frame.PropertyView);
				Modal.Answer(f => { f.DialogResult = DialogResult.Yes; return true; });
				// In a property text box the key must stay with the box and leave the map
				// untouched.
				Assert.False(PressDelete(box));
				Assert.Equal(entities, doc.EntityNodes.Count);
				// Pressed in the map view, Delete removes the selected device after the queued
				// Yes, so one entity goes.
				Assert.True(PressDelete(doc.Views[0]));
				Assert.Equal(entities - 1, doc.EntityNodes.Count);
				// Only the map view's delete asked a question.
				Assert.Single(Modal.Seen);
			}
		}

		static TextBox FirstEnabledTextBox(Control parent)
		{
			foreach (Control c in parent.Controls)
			{
				// The search is depth-first and returns the first visible, enabled box. A hidden
				// or disabled container is skipped with all its children.
				TextBox box = c.Visible && c.Enabled ? c as TextBox ?? FirstEnabledTextBox(c) : null;
				if (box != null)
					return box;
			}
			return null;
		}
	}
}
