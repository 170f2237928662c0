/*
 * Runs the map editor against its test server through login, startup loading, publishing,
 * deleting, synchronizing, importing, settings, session loss, closing and the status bar. Each
 * test opens an editor with Editor.Start inside a using block, so every test begins from the same
 * server data. Modal.Answer queues responses for the dialogs the next actions raise, in the order
 * they appear. Modal.Seen records the text of each message shown, and the assertions check that
 * text and the server's stored maps, sessions, icons and images.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using nsGARNOTIA;
using Xunit;

namespace Tests
{
    public class NetworkTests
    {
        [Fact]
        public void LoginLoopReportsBadPortRefusalAndNoServerThenLogsOn()
        {
            // Binding to port 0 lets the OS pick a free port; stopping the listener right away
            // leaves a port with nothing listening, so a connection to it is refused.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string deadPort = ((IPEndPoint)probe.LocalEndpoint).Port.ToString();
            probe.Stop();
            // Three failing logins are queued before the successful one, and each failure must add
            // one "Login failed: " message, so Seen ends with exactly three entries in this order.
            Modal.Answer(Editor.Login(Editor.User, Editor.Password, "80a"));
            Modal.Answer(Editor.Login(Editor.User, "wrong", null));
            Modal.Answer(Editor.Login(Editor.User, Editor.Password, deadPort));
            using (Editor ed = Editor.Start())
            {
                Assert.Equal(3, Modal.Seen.Count);
                Assert.All(Modal.Seen, text => Assert.StartsWith("Login failed: ", text));
                Assert.Equal("Login failed: Invalid user name or password", Modal.Seen[1]);
                // The connection to the closed port must fail at the socket level, and the message
                // carries the socket error name.
                Assert.Contains("ConnectFailure", Modal.Seen[2]);
                // After the three failures, the fourth attempt must leave exactly one live session
                // on the server.
                Assert.Single(ed.Server.Sessions);
                Assert.Equal(Editor.User, ed.App.Credential.UserName);
                new QUARALORSessionMgr().Logout(); // not logged in: nothing to do
            }
        }

        [Fact]
        public void StartupLoadsPicturesListsAndMaps()
        {
            using (Editor ed = Editor.Start())
            {
                MapApplication app = ed.App;
                // The icon keeps the Flags value the server sent for it.
                Assert.Equal(2u, app.GetIconFromName("router.png").Flags);
                // Each cached icon gets a ".md5" file next to it.
                Assert.True(File.Exists(app.IconCacheFolder + @"\router.png.md5"));
                // The cached image must be a byte-for-byte copy of the file the server serves.
                Assert.Equal(File.ReadAllBytes(QUARALORServer.Server.DefaultDataFolder + "/images/floor.png"),
                    File.ReadAllBytes(app.ImageCacheFolder + @"\floor.png"));
                Assert.Equal("Server room", app.GetGroupFromID(11).GroupName);
                Assert.NotNull(app.GetDeviceFromID(103));
                // Monitor 1002 must report the ID of the object it belongs to, 102.
                Assert.Equal(102, app.GetMonitorFromID(1002).GetObjectID());
                Assert.Equal("Head office", app.Documents.Single().Name);
                // Opening the single stored map must also open one tab for it.
                Assert.Equal(1, ed.Frame.TabViews.TabCount);

                // a map with a line and a connection on its generic layer lists them under Devices
                MapDocument doc = app.ActiveDocument;
                // The first line and connection nodes are moved onto the generic layer before the
                // tree is rebuilt, so the Devices list is built from that layer.
                XmlNode entities = doc.FindDefaultGenericLayer()["mapentities"];
                entities.AppendChild(doc.LineNodes[0]);
                entities.AppendChild(doc.ConnectionNodes[0]);
                ed.Frame.TreeView.InitialDocumentUpdateHandler(doc);
                TreeNode devices = ed.Frame.TreeView.MapsNode.LastNode.Nodes[0].Nodes["Devices"];
                // The devices come first, then the line and the connection in the order they were
                // appended.
                Assert.Equal("Router A,Switch B,Line,Connection", string.Join(",", devices.Nodes.Cast<TreeNode>().Select(n => n.Text)));
            }
        }

        [Fact]
        public void PublishCreatesANewMapAndStoresAChangedOne()
        {
            using (Editor ed = Editor.Start())
            {
                MapDocument map = ed.App.Documents[0];
                map.XmlDocument["map"]["name"].InnerText = "Main office";
                // A changed map that already has an ID is stored over that ID's entry, here 1.
                ed.App.PublishDocument(map);
                Assert.Contains("<name>Main office</name>", ed.Server.Maps[1]);
                ed.Impl.FileNewHandler();
                // A map made with File New has no ID until it is published; the server then gives
                // it the next free one, 2.
                ed.Impl.QUARALORPublishmapHandler();
                MapDocument created = ed.App.ActiveDocument;
                Assert.Equal(2, created.ID);
                Assert.Contains("<name>" + created.Name + "</name>", ed.Server.Maps[2]);
                // Publishing through the menu handler also shows a confirmation naming the map.
                Assert.Equal("Map \"" + created.Name + "\" has successfully been published [Map saved].", Modal.Seen.Last());
            }
        }

        [Fact]
        public void DeleteRemovesTheMapFromTheServer()
        {
            using (Editor ed = Editor.Start())
            {
                ed.Impl.FileNewHandler();
                ed.Impl.FileNewHandler();
                MapDocument kept = ed.App.Documents[1];
                // The array is built before the loop, so deleting a document cannot shift which
                // documents are picked. The third map is deleted before the first.
                foreach (MapDocument doc in new[] { ed.App.Documents[2], ed.App.Documents[0] })
                {
                    ed.App.ActiveDocument = doc;
                    // Each delete asks for confirmation; Yes is queued just before the handler
                    // runs.
                    Modal.Answer(f => { f.DialogResult = DialogResult.Yes; return true; });
                    ed.Impl.FileDeleteHandler();
                }
                // Only map 1 was ever on the server, and deleting it leaves none there; the kept
                // map was never published.
                Assert.Empty(ed.Server.Maps);
                Assert.Same(kept, ed.App.Documents.Single());
                // The Window menu must drop the deleted maps' entries, leaving one item tagged
                // with the kept document.
                Assert.Same(kept, ((ToolStripMenuItem)Reflect.Get(ed.Frame, "windowToolStripMenuItem")).DropDownItems.Cast<ToolStripItem>().Single().Tag);
            }
        }

        [Fact]
        public void SynchronizeFetchesNewDevicesAndIcons()
        {
            using (Editor ed = Editor.Start())
            {
                ed.Server.Devices.Add(new[] { "104", "0", "12", "Printer D" });
                // The new icon reuses the router icon's bytes, so it is a valid picture.
                ed.Server.Icons["printer.png"] = ed.Server.Icons["router.png"];
                ed.Server.IconFlags["printer.png"] = 0;
                ed.Impl.QUARALORSynchronizeconfigHandler();
                Assert.Equal("Printer D", ed.App.GetDeviceFromID(104).EntityName);
                Assert.NotNull(ed.App.GetIconFromName("printer.png"));
                string msg = null;
                // A successful synchronize queues a status message, not a dialog.
                Assert.True(ed.App.GetNextStatusMessage(ref msg));
                Assert.Equal("Successfully synchronized with QUARALOR.", msg);
            }
        }

        [Fact]
        public void ImportUploadsPngIconsAndImagesAndSkipsOtherFiles()
        {
            using (Editor ed = Editor.Start())
            {
                byte[] png = ed.Server.Icons["router.png"];
                File.WriteAllBytes(Path.Combine(ed.Folder, "switch.png"), png);
                File.WriteAllBytes(Path.Combine(ed.Folder, "plan.png"), png);
                // This file has a ".png" name but text content, so it has to be rejected by its
                // content, not its extension.
                File.WriteAllText(Path.Combine(ed.Folder, "notes.png"), "not a picture");
                Modal.Answer(Pick(ed.Folder, "switch.png", "notes.png"));
                ed.Impl.QUARALORImporticonHandler();
                Modal.Answer(Pick(ed.Folder, "plan.png"));
                ed.Impl.QUARALORImportimageHandler();
                // Only the bad file produces a message; the two valid ones upload silently.
                Assert.Equal("\"notes.png\" is not a valid image file (invalid file format).", Modal.Seen.Single());
                Assert.False(ed.Server.Icons.ContainsKey("notes.png"));
                Assert.Equal(png, ed.Server.Icons["switch.png"]);
                Assert.Equal(png, ed.Server.Images["plan.png"]);
                // Identical bytes give identical hashes for the two icons.
                Assert.Equal(ed.App.GetIconFromName("router.png").Hash, ed.App.GetIconFromName("switch.png").Hash);
                Assert.True(File.Exists(ed.App.ImageCacheFolder + @"\plan.png"));
            }
        }

        // Chooses files in the "Import icons/images" file dialog.
        private static Func<Form, bool> Pick(string folder, params string[] files)
        {
            // Returning true tells Modal the form was handled.
            return f =>
            {
                FileDialog dlg = (FileDialog)Reflect.Get(f, "owner");
                // Mono's dialog deadlocks when it closes while making thumbnails: stop them first.
                object maker = Reflect.Get(Reflect.Get(dlg, "mwfFileView"), "thumbCreator");
                object gate = maker == null ? new object() : Reflect.Get(maker, "lockobject");
                // The thumbnail thread holds this lock while it works, so the UI thread keeps
                // pumping messages with DoEvents until it can take the lock. With no thumbnail
                // maker, a fresh object is always free at once.
                while (!Monitor.TryEnter(gate))
                    Application.DoEvents();
                if (maker != null)
                    maker.GetType().GetField("stopped", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(maker, true);
                Monitor.Exit(gate);
                // One file goes in unquoted; several go in quoted and separated by spaces, e.g.
                // "a.png" "b.png".
                string[] paths = files.Select(n => Path.Combine(folder, n)).ToArray();
                ((ComboBox)Reflect.Get(dlg, "fileNameComboBox")).Text = paths.Length == 1 ? paths[0] : "\"" + string.Join("\" \"", paths) + "\"";
                ((Button)Reflect.Get(dlg, "openSaveButton")).PerformClick();
                return true;
            };
        }

        [Fact]
        public void SettingsAreSavedAndLoadedBack()
        {
            using (Editor ed = Editor.Start())
            {
                ed.App.Settings.icon_bg_red = "alarm.png";
                // The value must round-trip through saved storage: it is cleared in memory and
                // then loaded back.
                ed.App.SaveSettings();
                ed.App.Settings.icon_bg_red = null;
                ed.App.LoadSettings();
                Assert.Equal("alarm.png", ed.App.Settings.icon_bg_red);
                // A new login dialog takes its port from the saved settings, which must match the
                // running server.
                using (LoginDlg dlg = new LoginDlg())
                    Assert.Equal(ed.Server.Port, dlg.HostInfo.PortNo);
            }
        }

        [Fact]
        public void ALostSessionIsAnsweredByANewLogin()
        {
            using (Editor ed = Editor.Start())
            {
                // Dropping every session on the server makes the next request fail as if the
                // session had expired.
                ed.Server.Sessions.Clear();
                ed.Impl.QUARALORSynchronizeconfigHandler();
                // The editor logs in again by itself, tells the user once, and ends up with
                // exactly one session.
                Assert.Contains("so the system initiated a new successful logon", Modal.Seen.Single());
                Assert.Single(ed.Server.Sessions);
            }
        }

        [Fact]
        public void ClosingAsksToPublishAModifiedMapCancelKeepsItOpen()
        {
            using (Editor ed = Editor.Start())
            {
                ed.App.Documents[0].XmlDocument["map"]["name"].InnerText = "Main office";
                ed.Impl.FileNewHandler();
                ed.App.Documents[1].XmlDocument["map"]["name"].InnerText = "Branch";
                // Two answers are queued, one for each modified map: No for the first question and
                // Cancel for the second.
                Modal.Answer(f => { f.DialogResult = DialogResult.No; return true; });
                Modal.Answer(f => { f.DialogResult = DialogResult.Cancel; return true; });
                ed.Frame.Close();
                // Cancel aborts the whole close, so the frame survives and the first map stays
                // modified because No did not publish it.
                Assert.False(ed.Frame.IsDisposed);
                Assert.True(ed.App.Documents[0].Modified);
                // Only one answer is queued for the second close. Yes publishes the first map
                // under its ID 1.
                Modal.Answer(f => { f.DialogResult = DialogResult.Yes; return true; });
                ed.Frame.Close();
                Assert.True(ed.Frame.IsDisposed);
                Assert.Contains("<name>Main office</name>", ed.Server.Maps[1]);
                // A completed close also logs out, leaving no sessions on the server.
                Assert.Empty(ed.Server.Sessions);
            }
        }

        [Fact]
        public void ClosingWithNoDiscardsTheChangeAndLogsOut()
        {
            using (Editor ed = Editor.Start())
            {
                ed.App.Documents[0].XmlDocument["map"]["name"].InnerText = "Main office";
                ed.Frame.Close(); // the question gets the default answer, No
                // The only message shown is the question about the unpublished map.
                Assert.Contains("has not been published yet", Modal.Seen.Single());
                // With No, the server keeps the old name.
                Assert.Contains("<name>Head office</name>", ed.Server.Maps[1]);
                Assert.Empty(ed.Server.Sessions);
            }
        }

        [Fact]
        public void StatusBarShowsTheQueuedMessagesNewestFirst()
        {
            using (Editor ed = Editor.Start())
            {
                // The timer is a static field of MapApplication, read by reflection. It must
                // already run, every 5000 ms.
                System.Windows.Forms.Timer timer = (System.Windows.Forms.Timer)Reflect.Get(typeof(MapApplication), "m_StatusMessageTimer");
                Assert.True(timer.Enabled);
                Assert.Equal(5000, timer.Interval);
                ed.App.AddStatusMessage("first");
                ed.App.AddStatusMessage("second");
                // The timer's handler is called directly, so the test does not wait; each call
                // shows one queued message, newest first.
                MapApplication.UpdateStatusMessages(timer, EventArgs.Empty);
                Assert.Equal("second", ed.Frame.GetStatusLabel().Text);
                MapApplication.UpdateStatusMessages(timer, EventArgs.Empty);
                Assert.Equal("first", ed.Frame.GetStatusLabel().Text);
            }
        }
    }
}
