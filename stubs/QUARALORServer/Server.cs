// STAND-IN: this is not the QUARALOR network-monitoring server, which cannot be had here. It is a small
// replacement that serves the pages the Dashboard Map Editor uses (see PROTOCOL.md) on
// http://localhost:<port>/ (default 8080, command line: [port]). It reads users, groups, devices,
// monitors, gateways, icons, images and maps from its data folder at start and keeps every change
// (sessions, created/stored/deleted maps, imported pictures) in memory only.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Xml;

namespace QUARALORServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Server server = new Server(Server.DefaultDataFolder);
            server.Start(args.Length > 0 ? int.Parse(args[0]) : 8080);
            Console.WriteLine("QUARALOR stand-in server listening on http://localhost:" + server.Port + "/");
            Thread.Sleep(Timeout.Infinite);
        }
    }

    public class Server
    {
        // The state, loaded from the data folder; public so that tests can look at it.
        public Dictionary<string, string> Users = new Dictionary<string, string>();
        public HashSet<string> Sessions = new HashSet<string>();
        public List<string[]> Groups, Devices, Monitors, Gateways;
        public SortedDictionary<string, byte[]> Icons = new SortedDictionary<string, byte[]>(StringComparer.Ordinal);
        public Dictionary<string, uint> IconFlags = new Dictionary<string, uint>();
        public SortedDictionary<string, byte[]> Images = new SortedDictionary<string, byte[]>(StringComparer.Ordinal);
        public SortedDictionary<int, string> Maps = new SortedDictionary<int, string>();
        public int Port;

        private int m_nextMapId = 1;
        private HttpListener m_listener;
        private Thread m_thread;

        public static string DefaultDataFolder
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(Server).Assembly.Location), "data"); }
        }

        public Server(string dataFolder)
        {
            foreach (string[] user in ReadTsv(dataFolder, "users.tsv"))
                Users[user[0]] = user[1];
            Groups = ReadTsv(dataFolder, "groups.tsv");
            Devices = ReadTsv(dataFolder, "devices.tsv");
            Monitors = ReadTsv(dataFolder, "monitors.tsv");
            Gateways = ReadTsv(dataFolder, "gateways.tsv");
            foreach (string[] icon in ReadTsv(dataFolder, "icons.tsv"))
            {
                Icons[icon[1]] = File.ReadAllBytes(Path.Combine(Path.Combine(dataFolder, "icons"), icon[1]));
                IconFlags[icon[1]] = uint.Parse(icon[0]);
            }
            foreach (string file in Directory.GetFiles(Path.Combine(dataFolder, "images"), "*.png"))
                Images[Path.GetFileName(file)] = File.ReadAllBytes(file);
            foreach (string file in Directory.GetFiles(Path.Combine(dataFolder, "maps"), "*.xml"))
            {
                int id = int.Parse(Path.GetFileNameWithoutExtension(file));
                Maps[id] = File.ReadAllText(file);
                m_nextMapId = Math.Max(m_nextMapId, id + 1);
            }
        }

        /// <summary>Listens on the port, or on a free one when it is 0.</summary>
        public void Start(int port)
        {
            if (port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Port = port;
            m_listener = new HttpListener();
            m_listener.Prefixes.Add("http://localhost:" + port + "/");
            m_listener.Start();
            m_thread = new Thread(Serve);
            m_thread.IsBackground = true;
            m_thread.Start();
        }

        public void Stop()
        {
            m_listener.Close();
            m_thread.Join();
        }

        private static List<string[]> ReadTsv(string dataFolder, string name)
        {
            List<string[]> rows = new List<string[]>();
            foreach (string line in File.ReadAllLines(Path.Combine(dataFolder, name)))
                if (line.Length > 0)
                    rows.Add(line.Split('\t'));
            return rows;
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = m_listener.GetContext();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                try
                {
                    Handle(ctx);
                }
                catch (Exception e)
                {
                    // Every page answers 200; a fault becomes a failure status with its message.
                    Reply(ctx, "text/plain", Encoding.ASCII.GetBytes(Tokens("0", "2", e.Message)));
                }
            }
        }

        private void Handle(HttpListenerContext ctx)
        {
            string url = ctx.Request.RawUrl;
            int q = url.IndexOf('?');
            string page = (q < 0 ? url : url.Substring(0, q)).TrimStart('/');
            NameValueCollection args = HttpUtility.ParseQueryString(q < 0 ? "" : url.Substring(q + 1));
            NameValueCollection form = ReadForm(ctx.Request);
            Cookie cookie = ctx.Request.Cookies["sessionid"];
            bool loggedIn = cookie != null && Sessions.Contains(cookie.Value);

            // Pictures and map data are served without a session (the editor must always get them).
            if (page == "ext_map.imagedata.xsi")
            {
                byte[] png;
                if (args["icon"] != null ? Icons.TryGetValue(args["icon"], out png) : Images.TryGetValue(args["image"] ?? "", out png))
                    Reply(ctx, "image/png", png);
                else
                    NotFound(ctx);
                return;
            }
            if (page == "ext_map.mapdata.xsi")
            {
                string xml;
                if (Maps.TryGetValue(int.Parse(args["map"]), out xml))
                    Reply(ctx, "text/xml", Encoding.UTF8.GetBytes(xml));
                else
                    NotFound(ctx);
                return;
            }

            string reply;
            if (page == "ext_user.login.xsi")
            {
                string password;
                if (Users.TryGetValue(form["user"] ?? "", out password) && password == form["password"])
                {
                    string sid = Guid.NewGuid().ToString("N");
                    Sessions.Add(sid);
                    ctx.Response.AppendHeader("Set-Cookie", "sessionid=" + sid + "; Path=/");
                    reply = Tokens("1", "2", "OK", sid);
                }
                else
                    reply = Tokens("0", "2", "Invalid user name or password");
            }
            else if (page == "ext_user.logout.xsi")
            {
                if (cookie != null)
                    Sessions.Remove(cookie.Value);
                reply = Tokens("1", "2", "Logged out");
            }
            else if (!IsPage(page))
            {
                NotFound(ctx);
                return;
            }
            else if (!loggedIn)
                reply = "0|Session expired"; // fewer than 3 tokens: the editor logs in again
            else
                reply = Page(page, args, form);
            Reply(ctx, "text/plain", Encoding.ASCII.GetBytes(reply));
        }

        private static bool IsPage(string page)
        {
            return Array.IndexOf(new string[] { "ext_map.interfaceversion.xsi", "ext_map.iconlist.xsi", "ext_map.imagelist.xsi",
                "ext_group.list.xsi", "ext_device.list.xsi", "ext_monitor.list.xsi", "ext_gateway.list.xsi", "ext_map.maplist.xsi",
                "ext_map.create.xsi", "ext_map.store.xsi", "ext_map.delete.xsi", "ext_map.importimage.xsi" }, page) >= 0;
        }

        private string Page(string page, NameValueCollection args, NameValueCollection form)
        {
            List<string> t = new List<string>();
            switch (page)
            {
                case "ext_map.interfaceversion.xsi":
                    return Tokens("1", "2", "OK", "1.0.0", "stand-in build");
                case "ext_map.iconlist.xsi":
                    foreach (KeyValuePair<string, byte[]> icon in Icons)
                        t.AddRange(new string[] { IconFlags[icon.Key].ToString(), icon.Key, MD5Hex(icon.Value) });
                    return List(Icons.Count, t);
                case "ext_map.imagelist.xsi":
                    foreach (KeyValuePair<string, byte[]> image in Images)
                        t.AddRange(new string[] { image.Key, MD5Hex(image.Value) });
                    return List(Images.Count, t);
                case "ext_group.list.xsi":
                    return List(Groups);
                case "ext_device.list.xsi":
                    return List(Devices);
                case "ext_monitor.list.xsi":
                    return List(Monitors);
                case "ext_gateway.list.xsi":
                    return List(Gateways);
                case "ext_map.maplist.xsi":
                    foreach (int id in Maps.Keys)
                        t.Add(id.ToString());
                    return List(Maps.Count, t);
                case "ext_map.create.xsi":
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml("<map published=\"0\"><name/></map>");
                    doc.DocumentElement["name"].InnerXml = args["title"];
                    int id = m_nextMapId++;
                    doc.DocumentElement.SetAttribute("id", id.ToString());
                    Maps[id] = doc.OuterXml;
                    return Tokens("1", "2", "Map created", id.ToString(), args["title"]);
                }
                case "ext_map.store.xsi":
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(form["data"]);
                    if (doc.DocumentElement.Name != "map")
                        return Tokens("0", "2", "The data is not a map");
                    int id = int.Parse(form["id"]);
                    if (id == 0)
                        id = m_nextMapId++;
                    else if (!Maps.ContainsKey(id))
                        return Tokens("0", "2", "No map with id " + id);
                    doc.DocumentElement.SetAttribute("id", id.ToString());
                    Maps[id] = doc.DocumentElement.OuterXml;
                    return Tokens("1", "2", "Map saved", id.ToString());
                }
                case "ext_map.delete.xsi":
                    if (!Maps.Remove(int.Parse(args["id"])))
                        return Tokens("0", "2", "No map with id " + args["id"]);
                    return Tokens("1", "2", "Map deleted");
                default: // ext_map.importimage.xsi
                {
                    string file = form["file"] ?? "";
                    byte[] png = Convert.FromBase64String(form["data"] ?? "");
                    if (file != Path.GetFileName(file) || file.IndexOf('\\') >= 0 || !file.EndsWith(".png"))
                        return Tokens("0", "2", "Invalid file name: " + file);
                    if (png.Length < 8 || png[0] != 0x89 || png[1] != 'P' || png[2] != 'N' || png[3] != 'G')
                        return Tokens("0", "2", file + " is not a PNG file");
                    if (form["icon"] == "1")
                    {
                        Icons[file] = png;
                        if (!IconFlags.ContainsKey(file))
                            IconFlags[file] = 0;
                    }
                    else
                        Images[file] = png;
                    return Tokens("1", "2", "Imported " + file);
                }
            }
        }

        private static string List(List<string[]> rows)
        {
            List<string> t = new List<string>();
            foreach (string[] row in rows)
                t.AddRange(row);
            return List(rows.Count, t);
        }

        private static string List(int count, List<string> fields)
        {
            fields.InsertRange(0, new string[] { "1", "2", "OK", count.ToString() });
            return Tokens(fields.ToArray());
        }

        /// <summary>Percent-encodes every token (UTF-8), so none holds a '|', '+' or '%'.</summary>
        private static string Tokens(params string[] tokens)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string token in tokens)
            {
                if (sb.Length > 0)
                    sb.Append('|');
                foreach (byte b in Encoding.UTF8.GetBytes(token))
                    sb.Append(b < 0x80 && (char.IsLetterOrDigit((char)b) || "-_.".IndexOf((char)b) >= 0) ? ((char)b).ToString() : "%" + b.ToString("X2"));
            }
            return sb.ToString();
        }

        private static string MD5Hex(byte[] data)
        {
            using (MD5 md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(data)).Replace("-", "").ToLowerInvariant();
        }

        /// <summary>An urlencoded body (with or without its Content-Type) or a multipart one.</summary>
        private static NameValueCollection ReadForm(HttpListenerRequest request)
        {
            MemoryStream body = new MemoryStream();
            request.InputStream.CopyTo(body);
            string text = Encoding.UTF8.GetString(body.ToArray());
            string type = request.ContentType ?? "";
            if (!type.StartsWith("multipart/form-data"))
                return HttpUtility.ParseQueryString(text);
            NameValueCollection form = new NameValueCollection();
            string boundary = "--" + type.Substring(type.IndexOf("boundary=") + 9).Trim('"');
            foreach (string part in text.Split(new string[] { boundary }, StringSplitOptions.None))
            {
                int headerEnd = part.IndexOf("\r\n\r\n");
                Match name = Regex.Match(part, "name=\"([^\"]*)\"");
                if (headerEnd < 0 || !name.Success)
                    continue;
                string value = part.Substring(headerEnd + 4);
                form[name.Groups[1].Value] = value.EndsWith("\r\n") ? value.Substring(0, value.Length - 2) : value;
            }
            return form;
        }

        private static void Reply(HttpListenerContext ctx, string contentType, byte[] body)
        {
            ctx.Response.StatusCode = 200;
            ctx.Response.ContentType = contentType;
            ctx.Response.ContentLength64 = body.Length;
            ctx.Response.OutputStream.Write(body, 0, body.Length);
            ctx.Response.Close();
        }

        private static void NotFound(HttpListenerContext ctx)
        {
            ctx.Response.StatusCode = 404;
            ctx.Response.Close();
        }
    }
}
