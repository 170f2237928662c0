/*
 * Drives the main window on the example map through small helpers. They select or click tree
 * nodes, type into property page text boxes, pick combo box items and press buttons. Reflection
 * reaches non-public handlers, fields and key state, so no real input is needed. Most tests act
 * through the window and then check three things: the map XML, the tree nodes and the page in the
 * property view. Buttons are pressed through Press, which calls Modal.ThrowError straight after
 * the click.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using nsGARNOTIA;
using Xunit;

namespace Tests
{
	// The tree, the property view and the Edit and Window menus on the example map: devices 1 and 2,
	// group 3, line 4 from device 1 to (400,400), connection 5 from device 1 to device 2.
	public class MainWindowTests
	{
		/// <summary>
		/// Looks an entity up by its internal id; the delete test expects null once the entity is
		/// gone.
		/// </summary>
		static XmlElement Entity(Editor ed, int id)
		{
			return (XmlElement)ed.App.ActiveDocument.FindEntityByInternalID(id);
		}

		static TreeNode Node(Editor ed, XmlNode xml)
		{
			return ed.App.LookupTreeNodeByXmlNode(xml);
		}

		/// <summary>
		/// The property view must show exactly one visible page; Single throws when none or several
		/// are visible.
		/// </summary>
		static Control Page(Editor ed)
		{
			return ed.Frame.PropertyView.Controls.Cast<Control>().Single(c => c.Visible);
		}

		// Selects the node in the tree (as the Window menu and the tabs do) and returns the page shown.
		static Control Show(Editor ed, XmlNode xml)
		{
			ed.Frame.TreeView.SelectedNode = Node(ed, xml);
			return Page(ed);
		}

		// A click on a node's label; Ctrl is read from Mono's X11 driver, as the tree reads it.
		static void Click(MapTreeView tree, TreeNode node, bool ctrl)
		{
			const BindingFlags Any = BindingFlags.Static | BindingFlags.NonPublic;
			// Reaches the static driver inside XplatUI and then its static Keyboard object, whose
			// key_state_table the tree consults for Ctrl.
			object driver = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI").GetField("driver", Any).GetValue(null);
			byte[] keys = (byte[])Reflect.Get(driver.GetType().GetField("Keyboard", Any).GetValue(null), "key_state_table");
			// 0x80 sets the high "key down" bit of the key state byte; 0 marks the key as up.
			keys[(int)Keys.ControlKey] = (byte)(ctrl ? 0x80 : 0);
			Rectangle r = node.Bounds;
			// A point 2 pixels inside the label's left edge and halfway down it, so the hit lands
			// on the node's text.
			MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, r.X + 2, r.Y + r.Height / 2, 0);
			// The protected handlers are called directly, so no real pointer or message loop is
			// involved.
			Reflect.Call(tree, "OnMouseDown", e);
			Reflect.Call(tree, "OnMouseUp", e);
			// Ctrl is released afterwards, so it cannot leak into a later click.
			keys[(int)Keys.ControlKey] = 0;
		}

		// Types into the index-th text box of that name as a user does (its key-up enables OK).
		static void Type(Control page, string name, int index, string text)
		{
			// Controls.Find searches nested controls too; pages with several boxes of one name are
			// told apart by index.
			TextBox box = (TextBox)page.Controls.Find(name, true)[index];
			box.Text = text;
			// Set by hand, since assigning Text from code does not set Modified the way typing
			// does.
			box.Modified = true;
			Reflect.Call(box, "OnKeyUp", new KeyEventArgs(Keys.A));
		}

		static string Text(Control page, string name, int index)
		{
			return page.Controls.Find(name, true)[index].Text;
		}

		static void Choose(Control page, string combo, string item)
		{
			// FindStringExact gives -1 when the text is missing, which leaves the box with no
			// selection.
			ComboBox box = (ComboBox)page.Controls.Find(combo, true)[0];
			box.SelectedIndex = box.FindStringExact(item);
			// SelectionChangeCommitted is raised only for user changes, not when SelectedIndex is
			// set from code, so it is raised here by hand.
			Reflect.Call(box, "OnSelectionChangeCommitted", EventArgs.Empty);
		}

		static void Press(Control page, string button)
		{
			((Button)page.Controls[button]).PerformClick();
			Modal.ThrowError();
		}

		static string Pos(XmlNode position)
		{
			return position.Attributes["x"].Value + "," + position.Attributes["y"].Value;
		}

		[Fact]
		public void NewDeviceGroupLineLayerAndConnectionsJoinTheMapAndTheTree()
		{
			using (Editor ed = Editor.Start())
			{
				MapDocument doc = ed.App.ActiveDocument;
				ed.Impl.EditNewDeviceHandler();
				((ToolStripButton)Reflect.Get(ed.Frame, "toolStripButton4")).PerformClick();
				ed.Impl.CreateLineHandler(Point.Empty);
				ed.Impl.NewLayerHandler();
				// Each new item is the last of its kind, and the new layer is the root's last
				// child.
				XmlNode device = doc.DeviceNodes.Last(), group = doc.GroupNodes.Last(), line = doc.LineNodes.Last();
				XmlNode layer = doc.RootNode.LastChild;
				// The example has two devices, one group and one line, so each action added
				// exactly one.
				Assert.Equal(new[] { 3, 2, 2 }, new[] { doc.DeviceNodes.Count, doc.GroupNodes.Count, doc.LineNodes.Count });
				Assert.Equal("Devices/Firewall C", Node(ed, device).Parent.Text + "/" + Node(ed, device).Text);
				Assert.Equal("Groups/Head office", Node(ed, group).Parent.Text + "/" + Node(ed, group).Text);
				Assert.Equal("Lines/Line", Node(ed, line).Parent.Text + "/" + Node(ed, line).Text);
				Assert.Equal("layer/New layer", layer.Name + "/" + layer.Attributes["name"].Value);
				// The new layer's tree node sits under the new group's node, "Head office".
				Assert.Equal("Head office/New layer", Node(ed, layer).Parent.Text + "/" + Node(ed, layer).Text);
				Assert.IsType<MapDeviceProperties>(Show(ed, device));
				Assert.IsType<MapLayerProperties>(Show(ed, layer));

				// Modify selection > Create connection chains the selected devices and groups
				foreach (int id in new[] { 1, 2, 3 })
					doc.SelectedNodes.Add(Entity(ed, id));
				// Chaining three selected items adds two connections, so the example's one
				// connection becomes three.
				Reflect.Call(ed.Impl, "ChainLinkWithLine_Click", null, null);
				Assert.Equal(3, doc.ConnectionNodes.Count);
				TreeNode connections = ed.Frame.TreeView.Nodes.Find("Connections", true)[0];
				Assert.Equal(3, connections.Nodes.Count);
				Assert.IsType<MapConnectionProperties>(Show(ed, ed.App.LookupXmlNodeByTreeNode(connections.LastNode)));
			}
		}

		[Fact]
		public void ClicksInTheTreeAndSelectAllSelectOneOrSeveralAndShowTheirPage()
		{
			using (Editor ed = Editor.Start())
			{
				MapDocument doc = ed.App.ActiveDocument;
				MapTreeView tree = ed.Frame.TreeView;
				XmlNode one = Entity(ed, 1), two = Entity(ed, 2);
				// A plain click replaces the selection; a Ctrl click toggles one node in or out
				// and keeps the rest.
				Click(tree, Node(ed, one), false);
				Assert.True(doc.SelectedNodes.SequenceEqual(new[] { one }));
				Assert.IsType<MapDeviceProperties>(Page(ed));
				Click(tree, Node(ed, two), true);
				Assert.True(doc.SelectedNodes.SequenceEqual(new[] { one, two }));
				Assert.IsType<MapMultipleEntityProperties>(Page(ed));
				// Selected nodes beyond the tree's own selection are marked by their back colour,
				// and unmarked ones go back to Color.Empty.
				Assert.Equal(SystemColors.Highlight, Node(ed, two).BackColor);
				Click(tree, Node(ed, one), true);
				Assert.True(doc.SelectedNodes.SequenceEqual(new[] { two }));
				Assert.Equal(Color.Empty, Node(ed, one).BackColor);
				Click(tree, Node(ed, doc.RootNode), false);
				Assert.IsType<MapBaseProperties>(Page(ed));

				ed.Impl.EditSelectallHandler();
				// Select all takes ids 1 to 4 in document order, which leaves out connection 5.
				Assert.Equal("1,2,3,4", string.Join(",", doc.SelectedNodes.Select(x => x.Attributes["id"].Value)));
				Assert.True(tree.SelectedNodes.SequenceEqual(doc.SelectedNodes.Select(x => Node(ed, x))));
				Assert.IsType<MapMultipleEntityProperties>(Page(ed));
			}
		}

		[Fact]
		public void DeleteSelectionAsksUnlessToldNotToAndDoesNothingWithoutASelection()
		{
			using (Editor ed = Editor.Start())
			{
				MapDocument doc = ed.App.ActiveDocument;
				ToolStripButton delete = (ToolStripButton)Reflect.Get(ed.Frame, "toolStripButton3");
				// With nothing selected, deleting does nothing and no dialog is seen.
				doc.SelectedNode = null;
				ed.Impl.EditDeleteselectionHandler();
				Assert.Empty(Modal.Seen);

				XmlNode one = Entity(ed, 1);
				TreeNode node = Node(ed, one);
				Entity(ed, 5)["endpoint"]["position"].Attributes.RemoveNamedItem("id"); // an end on no entity
				doc.SelectedNode = one;
				// The dialog is left at its default answer, so device 1 stays.
				delete.PerformClick(); // the default answer: No
				Assert.Single(Modal.Seen);
				Assert.Same(one, Entity(ed, 1));
				// From here the dialog answers Yes, and device 1 is removed from the map and its
				// node from the tree.
				Modal.Answer(f => { f.DialogResult = DialogResult.Yes; return true; });
				delete.PerformClick();
				Assert.Equal(2, Modal.Seen.Count);
				Assert.Null(Entity(ed, 1));
				Assert.Null(node.TreeView);
				// Connection 5 goes with device 1, even though its end no longer points at an
				// entity.
				Assert.Empty(doc.ConnectionNodes);
				Assert.Equal("100,120", Pos(Entity(ed, 4)["startpoint"]["position"]));

				doc.SelectedNode = Entity(ed, 2);
				// With false no dialog is shown, so the count of seen dialogs stays at two.
				MapPropertyView.DeleteSelectedNodes(false);
				Assert.Null(Entity(ed, 2));
				Assert.Equal(2, Modal.Seen.Count);
			}
		}

		[Fact]
		public void PropertyPagesOkWriteTheMapAndCancelReloadsIt()
		{
			using (Editor ed = Editor.Start())
			{
				MapDocument doc = ed.App.ActiveDocument;
				XmlElement map = (XmlElement)doc.RootNode, layer = (XmlElement)doc.FindDefaultGenericLayer();
				// map: name; a width that is no number becomes 0
				Control page = Show(ed, map);
				Type(page, "textBox1", 0, "Renamed");
				// Width "wide" is no number, so 0 is written to the canvas width.
				Type(page, "textBox2", 0, "wide");
				Press(page, "okButton");
				// OK writes the name into the map, the tree node's text and the Modified flag.
				Assert.Equal("Renamed,0,Renamed", map["name"].InnerText + "," + map["canvas"].GetAttribute("width") + "," + Node(ed, map).Text);
				Assert.True(doc.Modified);
				Type(page, "textBox1", 0, "Other");
				// Cancel refills the box from the map, so "Other" is dropped.
				Press(page, "cancelButton");
				Assert.Equal("Renamed,Renamed", Text(page, "textBox1", 0) + "," + map["name"].InnerText);

				// layer: name; a z-index that is no number keeps the old one
				page = Show(ed, layer);
				Type(page, "textBox1", 0, "Icons");
				// "top" is no number, so the layer keeps its z-index of 2.
				Type(page, "textBox2", 0, "top");
				Press(page, "okButton");
				Assert.Equal("Icons,2,Icons", layer.GetAttribute("name") + "," + layer.GetAttribute("zindex") + "," + Node(ed, layer).Text);
				Type(page, "textBox1", 0, "Other");
				Press(page, "cancelButton");
				Assert.Equal("Icons", Text(page, "textBox1", 0));

				// device and group: position; a y that is no number keeps the old one
				foreach (int id in new[] { 1, 3 })
				{
					page = Show(ed, Entity(ed, id));
					// the entity picker: its arrow beside the name, and the list opens at the first press
					Control picker = page.Controls.Find("combotreebox1", true)[0];
					ToolStripDropDownButton arrow = (ToolStripDropDownButton)Reflect.Get(picker, "m_dropDownButton");
					// The drop-down arrow must lie at or right of the label's right edge.
					Assert.True(arrow.Bounds.X >= ((ToolStripItem)Reflect.Get(picker, "m_labelBox")).Bounds.Right);
					arrow.ShowDropDown();
					Assert.True(arrow.DropDown.Visible);
					arrow.HideDropDown();
					string y = Entity(ed, id)["position"].Attributes["y"].Value;
					Type(page, "textBox2", 0, "55");
					// "down" is no number, so the y read before the edit is kept while x becomes
					// 55.
					Type(page, "textBox3", 0, "down");
					Press(page, "okButton");
					Assert.Equal("55," + y, Pos(Entity(ed, id)["position"]));
					Type(page, "textBox2", 0, "66");
					Press(page, "cancelButton");
					Assert.Equal("55", Text(page, "textBox2", 0));
				}

				// device: No link drops its entity link and its map link
				XmlElement mapLink = doc.XmlDocument.CreateElement("maplink");
				mapLink.SetAttribute("id", "1");
				Entity(ed, 1).AppendChild(mapLink);
				page = Show(ed, Entity(ed, 1));
				((RadioButton)page.Controls.Find("radiobutton1", true)[0]).PerformClick();
				Press(page, "okButton");
				Assert.Null(Entity(ed, 1)["objectlink"]);
				Assert.Null(Entity(ed, 1)["maplink"]);

				// line: colour and its free end; a y that is no number keeps the old one
				XmlElement line = Entity(ed, 4);
				page = Show(ed, line);
				// textBox1 index 0 is the colour, textBox1 index 2 and textBox2 index 1 are the
				// free end's x and y.
				Type(page, "textBox1", 0, "FF0000");
				Type(page, "textBox1", 2, "410");
				Type(page, "textBox2", 1, "low");
				Press(page, "okButton");
				// "low" is no y, so the end keeps its old y of 400 and only x becomes 410.
				Assert.Equal("FF0000,410,400", line["color"].InnerText + "," + Pos(line["endpoint"]["position"]));
				Type(page, "textBox1", 0, "00FF00");
				Press(page, "cancelButton");
				Assert.Equal("FF0000", Text(page, "textBox1", 0));
				// an end with no position yet gets one for a typed x, or for a typed y alone
				foreach (string[] xy in new[] { new[] { "7", "low", "x" }, new[] { "high", "8", "y" } })
				{
					// Emptying the endpoint removes its position, so OK has to create one.
					line["endpoint"].RemoveAll();
					Type(page, "textBox1", 2, xy[0]);
					Type(page, "textBox2", 1, xy[1]);
					Press(page, "okButton");
					Assert.Equal(xy[2] == "x" ? xy[0] : xy[1], line["endpoint"]["position"].Attributes[xy[2]].Value);
				}

				// connection: the device and its monitor
				XmlElement connection = Entity(ed, 5);
				page = Show(ed, connection);
				Choose(page, "combobox1", "Switch B");
				Press(page, "okButton");
				// Choosing Switch B must write a monitor whose inmid begins "102;".
				Assert.StartsWith("102;", connection["monitor"].GetAttribute("inmid"));
				Choose(page, "combobox1", "Router A");
				Press(page, "cancelButton");
				Assert.Equal("Switch B", Text(page, "combobox1", 0));

				// several entities: the icon of each
				doc.SelectedNodes.Clear();
				doc.SelectedNodes.Add(Entity(ed, 1));
				doc.SelectedNodes.Add(Entity(ed, 2));
				// SelectedNodes was changed directly, so the views are refreshed to bring up the
				// page for two entities.
				doc.UpdateAllViews();
				page = Page(ed);
				Choose(page, "combobox3", "router.png");
				Press(page, "cancelButton");
				// Picking folder.png alone writes nothing; both icons still read router.png until
				// OK.
				Choose(page, "combobox3", "folder.png");
				Assert.Equal("router.png,router.png", Entity(ed, 1)["icon"].InnerText + "," + Entity(ed, 2)["icon"].InnerText);
				Press(page, "okButton");
				Assert.Equal("folder.png,folder.png", Entity(ed, 1)["icon"].InnerText + "," + Entity(ed, 2)["icon"].InnerText);
			}
		}

		[Fact]
		public void WindowMenuActivatesTheChosenMap()
		{
			using (Editor ed = Editor.Start())
			{
				MapDocument first = ed.App.ActiveDocument;
				ed.Impl.FileNewHandler();
				// The second map has its background image cleared, so its page must show an empty
				// image box.
				ed.App.ActiveDocument.XmlDocument["map"]["canvas"]["background"]["image"].InnerText = ""; // a map without an image
				ToolStripItemCollection items = ((ToolStripMenuItem)Reflect.Get(ed.Frame, "windowToolStripMenuItem")).DropDownItems;
				// One Window menu item for each open map, with the map held in the item's Tag.
				Assert.Equal(2, items.Count);
				foreach (ToolStripItem item in items)
				{
					item.PerformClick();
					MapDocument doc = (MapDocument)item.Tag;
					Assert.Same(doc, ed.App.ActiveDocument);
					Assert.Same(doc, ed.Frame.TabViews.GetCurrentDocument());
					// Activating a map must also select its root node and show the map's page.
					Assert.Same(Node(ed, doc.RootNode), ed.Frame.TreeView.SelectedNode);
					Assert.Equal(doc.Name, ed.Frame.Text);
					Assert.IsType<MapBaseProperties>(Page(ed));
					Assert.Equal(doc == first ? "floor.png" : "", Text(Page(ed), "combobox1", 0));
				}
				Assert.Same(first, items[0].Tag);
			}
		}

		[Fact]
		public void TheEntityIdLabelShowsOnlyWithADebugLevel()
		{
			// Runs once with no arguments and once with "-D1".
			foreach (string[] args in new[] { new string[0], new[] { "-D1" } })
				using (Editor ed = Editor.Start(args))
				{
					Control label = Show(ed, Entity(ed, 2)).Controls.Find("id", true)[0];
					// The label is visible only with the debug argument, but its text is set
					// either way.
					Assert.Equal(args.Length > 0, label.Visible);
					Assert.Equal("[id=2]", label.Text);
				}
		}
	}
}
