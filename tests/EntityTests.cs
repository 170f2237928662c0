/*
 * Tests how map entities compare, how a new line is placed, and how the tree's category nodes
 * work. The first test builds its XML in memory and compares MapLine and MapConnection objects
 * read from it. The other two use a running editor from Editor.Start. They drive the handler, the
 * tree selection and the category context menu, then read the document's XML and the page shown in
 * the property view.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using nsGARNOTIA;
using Xunit;

namespace Tests
{
    public class EntityTests
    {
        [Fact]
        public void LinesAndConnectionsAreEqualWhenTheirResolvedEndsMatchInOrder()
        {
            // Each pair is a start and an end position; "id='1'" points at the inmobject below at
            // (100,120), so the first two pairs resolve to the same line (100,120)->(4,5) and the
            // third is the same two points reversed.
            string[][] ends = { new[] { "id='1'", "x='4' y='5'" }, new[] { "x='100' y='120'", "x='4' y='5'" }, new[] { "x='4' y='5'", "x='100' y='120'" } };
            // The outer loop runs over the tags, so the three lineprimitives come first and then
            // the three connections; each GetElementsByTagName list below is indexed 0..2 in the
            // order of the ends array.
            string body = "";
            foreach (string tag in new[] { "lineprimitive", "connection" })
                foreach (string[] e in ends)
                    body += string.Format("<{0}><startpoint><position {1}/></startpoint><endpoint><position {2}/></endpoint></{0}>", tag, e[0], e[1]);
            XmlDocument x = new XmlDocument();
            // The inmobject with id 1 must be in the same document, or the id end would have no
            // entity to take its position from.
            x.LoadXml("<map><layer><mapentities><inmobject id='1'><position x='100' y='120'/></inmobject>" + body + "</mapentities></layer></map>");
            XmlNodeList l = x.GetElementsByTagName("lineprimitive"), c = x.GetElementsByTagName("connection");
            Assert.True(new MapLine(l[0]) == new MapLine(l[1])); // the id end takes the entity's position
            // Checks != separately from ==, since each operator has its own code and both must
            // agree.
            Assert.False(new MapLine(l[0]) != new MapLine(l[1]));
            Assert.False(new MapLine(l[1]) == new MapLine(l[2])); // reversed
            Assert.True(new MapLine(l[1]) != new MapLine(l[2]));
            // The same three cases for connections: the id-resolved pair is equal and the reversed
            // pair is not.
            Assert.True(new MapConnection(c[0]) == new MapConnection(c[1]));
            Assert.True(new MapConnection(c[1]) != new MapConnection(c[2]));
        }

        [Fact]
        public void NewLineWithoutPositionRunsFromOriginTo32()
        {
            using (Editor ed = Editor.Start())
            {
                // Point.Empty is the spot the new line is created at; the assertion below expects
                // it to run from (0,0) to (32,32).
                ed.Impl.CreateLineHandler(Point.Empty);
                XmlNodeList lines = ed.App.ActiveDocument.XmlDocument.GetElementsByTagName("lineprimitive");
                // Takes the last lineprimitive, so any line already in the map is passed over and
                // the new one is read.
                XmlElement line = (XmlElement)lines[lines.Count - 1];
                XmlElement from = (XmlElement)line["startpoint"]["position"], to = (XmlElement)line["endpoint"]["position"];
                Assert.Equal("0 0 32 32", from.GetAttribute("x") + " " + from.GetAttribute("y") + " " + to.GetAttribute("x") + " " + to.GetAttribute("y"));
            }
        }

        /// <summary>
        /// Depth-first search of the control tree for the first visible MapEmptyPanel, or any type
        /// derived from it. It does not look inside a match, but it does search inside a hidden
        /// one. It returns null when nothing matches.
        /// </summary>
        private static Control Shown(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                Control shown = c is MapEmptyPanel && c.Visible ? c : Shown(c);
                if (shown != null)
                    return shown;
            }
            return null;
        }

        [Fact]
        public void CategoryNodesShowTheEmptyPageAndCreateTheirEntityFromTheirMenu()
        {
            using (Editor ed = Editor.Start())
            {
                MapTreeView tree = ed.Frame.TreeView;
                XmlDocument map = ed.App.ActiveDocument.XmlDocument;
                // The arrays run in step: index i gives the category node's key, the XML tag of
                // its entities and the page type that one such entity shows.
                string[] categories = { "Devices", "Groups", "Lines", "Connections" };
                string[] entities = { "inmobject", "inmnetwork", "lineprimitive", "connection" };
                Type[] pages = { typeof(MapDeviceProperties), typeof(MapGroupProperties), typeof(MapLineProperties), typeof(MapConnectionProperties) };
                for (int i = 0; i < categories.Length; i++)
                {
                    // Selecting one of the category's entities first means the selection really
                    // changes when the category is picked, and it also checks that entity's page.
                    tree.SelectedNode = tree.Nodes.Find(entities[i], true)[0];
                    Assert.IsType(pages[i], Shown(ed.Frame.PropertyView));
                    TreeNode category = tree.Nodes.Find(categories[i], true)[0];
                    tree.SelectedNode = category;
                    Assert.IsType<MapEmptyPanel>(Shown(ed.Frame.PropertyView));
                    int count = map.GetElementsByTagName(entities[i]).Count;
                    // The first item of a category's context menu must add exactly one element of
                    // that category's tag to the map.
                    category.ContextMenuStrip.Items[0].PerformClick();
                    Assert.Equal(count + 1, map.GetElementsByTagName(entities[i]).Count);
                }
            }
        }
    }
}
