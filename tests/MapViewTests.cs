/*
 * Drives the map view on the example map by calling its protected mouse handlers directly. Before
 * each call the real cursor and the Ctrl key state are set, since the view reads them from there.
 * Positions are given in map coordinates and turned into client points for the current scroll
 * offset. The tests cover drawing, clicking, rubber-band selection and dragging. They also cover
 * the context menu, whose dialogs are answered through Modal.Answer callbacks that press a button
 * by its text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using nsGARNOTIA;
using Xunit;

namespace Tests
{
	// The example map: devices 1 (100,120) and 2 (300,120), group 3 (200,300), a line from
	// device 1 to (400,400) and a connection from device 1 to device 2.
	public class MapViewTests
	{
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

		// At a map point. The view reads the pointer and the Ctrl key from the X server and Mono's
		// X11 driver, not from the event.
		static void Mouse(MapView v, string handler, Point at, bool ctrl = false, MouseButtons button = MouseButtons.Left)
		{
			// Map coordinates become client coordinates by taking off the scroll offset; e.g. map
			// (600,450) at scroll (50,60) is client (550,390).
			at.Offset(-v.HorizontalScroll.Value, -v.VerticalScroll.Value);
			Cursor.Position = v.PointToScreen(at);
			object driver = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI").GetField("driver", Any).GetValue(null);
			object keyboard = driver.GetType().GetField("Keyboard", Any).GetValue(null);
			((byte[])Reflect.Get(keyboard, "key_state_table"))[(int)Keys.ControlKey] = (byte)(ctrl ? 0x80 : 0);
			// Calls the protected handler named by the caller, such as OnMouseDown, through
			// reflection.
			typeof(Control).GetMethod(handler, Any).Invoke(v, new object[] { new MouseEventArgs(button, 1, at.X, at.Y, 0) });
		}

		static void Click(MapView v, Point at, bool ctrl = false)
		{
			Mouse(v, "OnMouseDown", at, ctrl);
			Mouse(v, "OnMouseUp", at);
		}

		static void Drag(MapView v, Point from, Point to)
		{
			Mouse(v, "OnMouseDown", from);
			// Capture is held between the press and the release, as during a real drag.
			v.Capture = true;
			Mouse(v, "OnMouseMove", to);
			Mouse(v, "OnMouseUp", to);
			v.Capture = false;
		}

		static Point Pos(XmlNode node)
		{
			XmlNode p = node["position"];
			return new Point(int.Parse(p.Attributes["x"].Value), int.Parse(p.Attributes["y"].Value));
		}

		static Bitmap Render(MapView v)
		{
			// Draws one frame of the view's client area into a bitmap so the tests can read pixels
			// from it.
			Bitmap bmp = new Bitmap(v.ClientSize.Width, v.ClientSize.Height);
			using (Graphics g = Graphics.FromImage(bmp))
				v.UpdateHandler(g);
			return bmp;
		}

		// The map context menu as a right click at the point builds it, closed again.
		static ToolStripItemCollection Menu(Editor ed, MapView v, Point at)
		{
			// A right press at the point opens the context menu, built for what lies there and
			// what is selected.
			Mouse(v, "OnMouseDown", at, false, MouseButtons.Right);
			ContextMenuStrip menu = ed.Impl.EntityContextMenu;
			Assert.True(menu.Visible);
			// The menu is closed, but its items stay readable for the caller.
			menu.Close();
			return menu.Items;
		}

		static ToolStripMenuItem Item(ToolStripItemCollection items, params string[] path)
		{
			ToolStripMenuItem item = null;
			foreach (string text in path)
			{
				// Single throws when an item on the path is missing or doubled, so the menu texts
				// must be exact.
				item = items.OfType<ToolStripMenuItem>().Single(i => i.Text == text);
				items = item.DropDownItems;
			}
			return item;
		}

		static bool Press(Form f, string text)
		{
			f.Controls.OfType<Button>().Single(b => b.Text == text).PerformClick();
			// Returns true so it can end a chain of && tests inside a Modal.Answer callback.
			return true;
		}

		[Fact]
		public void PanelsForEveryEntityAndTheMapIsDrawn()
		{
			using (Editor ed = Editor.Start())
			{
				MapDocument doc = ed.App.ActiveDocument;
				MapView v = doc.Views.Single();
				List<XmlNode> nodes = doc.EntityNodes.Concat(doc.LineNodes).Concat(doc.ConnectionNodes).ToList();
				// Two devices, one group, one line and one connection; the view must hold a panel
				// for each.
				Assert.Equal(5, nodes.Count);
				Assert.Equal(5, v.Entities.Count);
				Assert.All(nodes, n => Assert.NotNull(v[n]));
				Assert.Equal(new Size(800, 600), v.AutoScrollMinSize);
				doc.DeviceNodes[1].Attributes.RemoveNamedItem("inmid"); // drawn without a label
				using (Bitmap bmp = Render(v))
				{
					Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(60, 60).ToArgb());   // canvas and floor.png
					Assert.NotEqual(Color.White.ToArgb(), bmp.GetPixel(100, 120).ToArgb()); // device 1
					Assert.True(bmp.GetPixel(150, 166).R < 200);                          // the line
					Assert.True(bmp.GetPixel(200, 120).R < 200);                          // the connection
				}
			}
		}

		[Fact]
		public void ClickSelectsAndCtrlClickToggles()
		{
			using (Editor ed = Editor.Start())
			{
				MapDocument doc = ed.App.ActiveDocument;
				MapView v = doc.Views[0];
				XmlNode d1 = doc.DeviceNodes[0], d2 = doc.DeviceNodes[1];
				Click(v, Pos(d1));
				Assert.Equal(new[] { d1 }, doc.SelectedNodes);
				Click(v, Pos(d2), true);
				Assert.Equal(new[] { d1, d2 }, doc.SelectedNodes);
				Click(v, Pos(d1), true);
				Assert.Equal(new[] { d2 }, doc.SelectedNodes);
				Click(v, Pos(d1));
				Assert.Equal(new[] { d1 }, doc.SelectedNodes);
				Click(v, new Point(200, 120)); // on the horizontal connection
				Assert.Equal(doc.ConnectionNodes, doc.SelectedNodes);
			}
		}

		[Fact]
		public void RubberBandSelectsWhatItCovers()
		{
			using (Editor ed = Editor.Start())
			{
				MapDocument doc = ed.App.ActiveDocument;
				MapView v = doc.Views[0];
				// Device 2 is selected first, so the check below shows the band's selection
				// replaces the old one.
				Click(v, Pos(doc.DeviceNodes[1]));
				Mouse(v, "OnMouseDown", new Point(20, 20));
				Mouse(v, "OnMouseMove", new Point(150, 200));
				using (Bitmap bmp = Render(v))
					Assert.Contains(Enumerable.Range(20, 130), x => bmp.GetPixel(x, 20).R < 128);
				Mouse(v, "OnMouseUp", new Point(150, 200));
				Assert.False(v.IsSelecting);
				// The band reaches (150,200), which covers device 1 at (100,120) but neither
				// device 2 at x 300 nor the group at y 300.
				Assert.Equal(new[] { doc.DeviceNodes[0] }, doc.SelectedNodes);
			}
		}

		[Fact]
		public void DragMovesTheSelectedIcons()
		{
			using (Editor ed = Editor.Start())
			{
				MapDocument doc = ed.App.ActiveDocument;
				MapView v = doc.Views[0];
				XmlNode d1 = doc.DeviceNodes[0], g = doc.GroupNodes[0];
				Point p1 = Pos(d1), pg = Pos(g);
				Click(v, p1);
				Click(v, pg, true);
				// Dragging one selected icon by (40,50) moves every selected icon by the same
				// amount, and leaves the others where they were.
				Drag(v, p1, new Point(p1.X + 40, p1.Y + 50));
				Assert.Equal(new Point(p1.X + 40, p1.Y + 50), Pos(d1));
				Assert.Equal(new Point(pg.X + 40, pg.Y + 50), Pos(g));
				Assert.Equal(new Point(300, 120), Pos(doc.DeviceNodes[1]));
				Assert.True(doc.Modified);
			}
		}

		[Fact]
		public void AFreeLineAndItsEndAreDraggedInAScrolledView()
		{
			using (Editor ed = Editor.Start())
			{
				MapDocument doc = ed.App.ActiveDocument;
				MapView v = doc.Views[0];
				XmlNode line = doc.CreateNewLine(doc.FindDefaultGraphicLayer(), new Line(new Point(700, 500), new Point(500, 400)));
				v.AutoScrollPosition = new Point(50, 60);
				// The line runs from (700,500) to (500,400); its midpoint (600,450) is clicked
				// with the view scrolled by (50,60).
				Click(v, new Point(600, 450));
				Assert.Equal(new[] { line }, doc.SelectedNodes);
				Drag(v, new Point(600, 450), new Point(580, 420));
				// Dragging the body by (-20,-30) moves both ends: (700,500) to (680,470) and
				// (500,400) to (480,370).
				Assert.Equal(new Point(680, 470), Pos(line["startpoint"]));
				Assert.Equal(new Point(480, 370), Pos(line["endpoint"]));
				// Grabbing the end point moves only that end, to (450,380).
				Drag(v, new Point(480, 370), new Point(450, 380));
				Assert.Equal(new Point(680, 470), Pos(line["startpoint"]));
				Assert.Equal(new Point(450, 380), Pos(line["endpoint"]));

				// a free connection, unscrolled, keeps the grab point
				v.AutoScrollPosition = Point.Empty;
				XmlNode connection = doc.CreateNewConnection(doc.FindDefaultGraphicLayer());
				MapConnection ends = new MapConnection(connection);
				// The connection is given free ends with the same geometry as the line, so the
				// same drag yields the same ends.
				ends.Connection = new Line(new Point(700, 500), new Point(500, 400));
				Click(v, new Point(600, 450));
				Drag(v, new Point(600, 450), new Point(580, 420));
				Assert.Equal(new Point(680, 470), Pos(connection["startpoint"]));
				Assert.Equal(new Point(480, 370), Pos(connection["endpoint"]));
			}
		}

		[Fact]
		public void ContextMenuOffersCreateWithoutASelectionAndToolsWithOne()
		{
			using (Editor ed = Editor.Start())
			{
				MapDocument doc = ed.App.ActiveDocument;
				MapView v = doc.Views[0];
				// A click on empty canvas clears the selection, so the menu offers only creation.
				Click(v, new Point(20, 20));
				Assert.Equal(new[] { "Create device", "Create group" }, Menu(ed, v, new Point(20, 20)).Cast<ToolStripItem>().Select(i => i.Text));
				Click(v, Pos(doc.GroupNodes[0]));
				ToolStripItemCollection items = Menu(ed, v, Pos(doc.GroupNodes[0]));
				Assert.Equal(new[] { "&Organize selection", "&Modify selection", "", "&Delete selected items" }, items.Cast<ToolStripItem>().Select(i => i.Text));
				Assert.Equal(new[] { "&Circular", "&Rectangular" }, Item(items, "&Organize selection").DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
				Assert.Equal(new[] { "&Create connection", "Create &multiple connections" }, Item(items, "&Modify selection").DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
			}
		}

		[Fact]
		public void OrganizersMoveTheSelectionOkKeepsCancelRestores()
		{
			using (Editor ed = Editor.Start())
			{
				MapDocument doc = ed.App.ActiveDocument;
				MapView v = doc.Views[0];
				List<XmlNode> nodes = doc.EntityNodes;
				Func<List<Point>> positions = () => nodes.Select(Pos).ToList();
				Click(v, Pos(nodes[0]));
				Click(v, Pos(nodes[1]), true);
				Click(v, Pos(nodes[2]), true);
				foreach (string tool in new[] { "&Circular", "&Rectangular" })
					foreach (string button in new[] { "&Cancel", "&Ok" })
					{
						List<Point> before = positions(), shown = null;
						// The callback saves the positions while the dialog is open, so the test
						// shows the organizer moves items before the dialog closes. It then
						// presses the given button.
						Modal.Answer(f => (f is CircularOrganizeDlg || f is RectOrganizeDlg) && (shown = positions()) != null && Press(f, button));
						Item(Menu(ed, v, Pos(nodes[0])), "&Organize selection", tool).PerformClick();
						Modal.ThrowError();
						Assert.NotEqual(before, shown);
						// Cancel must restore the positions from before; Ok must keep those shown
						// while the dialog was open.
						Assert.Equal(button == "&Ok" ? shown : before, positions());
					}

				// an item at the origin counts for the bounds: the circle is centred on (150,150)
				string[] xy = { "0", "0", "300", "120", "200", "300" };
				for (int i = 0; i < 3; i++)
				{
					nodes[i]["position"].Attributes["x"].Value = xy[2 * i];
					nodes[i]["position"].Attributes["y"].Value = xy[2 * i + 1];
				}
				Modal.Answer(f => f is CircularOrganizeDlg && Press(f, "&Ok"));
				Item(Menu(ed, v, Pos(nodes[0])), "&Organize selection", "&Circular").PerformClick();
				Modal.ThrowError();
				Assert.InRange(positions().Average(p => p.X), 148, 152);
				Assert.InRange(positions().Average(p => p.Y), 148, 152);
			}
		}

		[Fact]
		public void MultipleConnectionsLinkEachToTheFirstOrEveryPair()
		{
			using (Editor ed = Editor.Start())
			{
				MapDocument doc = ed.App.ActiveDocument;
				MapView v = doc.Views[0];
				List<XmlNode> nodes = doc.EntityNodes;
				Click(v, Pos(nodes[0]));
				Click(v, Pos(nodes[1]), true);
				Click(v, Pos(nodes[2]), true);
				Modal.Answer(f => f is LinkWithLineDlg && Press(f, "&Ok"));
				Item(Menu(ed, v, Pos(nodes[0])), "&Modify selection", "Create &multiple connections").PerformClick();
				// The assignment gives true, so the && chain goes on to press Ok with the pairs
				// option set.
				Modal.Answer(f => f is LinkWithLineDlg && (((RadioButton)f.Controls["radioButtonPairs"]).Checked = true) && Press(f, "&Ok"));
				Item(Menu(ed, v, Pos(nodes[0])), "&Modify selection", "Create &multiple connections").PerformClick();
				Modal.ThrowError();
				// The example's own connection comes first and is skipped. The first run links
				// each item to the first one, giving 1-2 and 1-3. The pairs run links every pair,
				// giving 1-2, 1-3 and 2-3.
				List<XmlNode> added = doc.ConnectionNodes.Skip(1).ToList();
				Assert.Equal(new[] { "1-2", "1-3", "1-2", "1-3", "2-3" },
					added.Select(c => c["startpoint"]["position"].Attributes["id"].Value + "-" + c["endpoint"]["position"].Attributes["id"].Value));
				Assert.All(added, c => Assert.NotNull(v[c]));
			}
		}
	}
}
