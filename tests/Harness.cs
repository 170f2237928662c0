using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using nsGARNOTIA;

namespace Tests
{
    /// <summary>
    /// The editor as the program runs it, logged in to a fresh in-process stand-in server.
    /// </summary>
    public sealed class Editor : IDisposable
    {
        public const string User = "editor", Password = "secret";
        public MainFrame Frame;
        public MapApplication App;
        internal MainFrame_Impl Impl;
        public QUARALORServer.Server Server;
        public string Folder, CacheFolder;
        // Tab pages the program removed (a deleted map's) stay alive and get painted later under Mono.
        private readonly List<Control> removedPages = new List<Control>();

        /// <summary>
        /// Starts a server, saves settings pointing at it (with an empty cache folder of its own in
        /// Folder), builds and shows MainFrame, whose Load runs MapApplication.Startup; the LoginDlg
        /// gets the README user and the server's port unless a handler registered before answers
        /// it. Returns after Startup.
        /// </summary>
        public static Editor Start(params string[] args)
        {
            Modal.CloseAll();
            Modal.Seen.Clear();
            Editor ed = new Editor();
            try
            {
                ed.Server = new QUARALORServer.Server(QUARALORServer.Server.DefaultDataFolder);
                ed.Server.Start(0);
                // The editor joins paths with '\', so its "cache\icons" sits beside "cache" in Folder.
                ed.Folder = Path.Combine(Path.GetTempPath(), "garnotia-" + Guid.NewGuid().ToString("N"));
                ed.CacheFolder = Path.Combine(ed.Folder, "cache");
                AppSettings settings = new AppSettings();
                settings.Load();
                settings.hostName = "localhost";
                settings.portNo = ed.Server.Port;
                settings.useSSL = false;
                settings.cacheFolderPath = ed.CacheFolder;
                settings.Save();
                // MapApplication.InitializeApplication for these arguments
                typeof(MapApplication).GetField("m_debugLevel", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, 0);
                foreach (string arg in args)
                    Reflect.Call(typeof(MapApplication), "ArgsAction", arg);
                Modal.Answer(Login(User, Password, ed.Server.Port.ToString()));
                ed.Frame = new MainFrame();
                ed.App = ed.Frame.Application;
                ed.Impl = (MainFrame_Impl)Reflect.Get(ed.Frame, "m_pImpl");
                ed.Frame.TabViews.ControlRemoved += delegate (object sender, ControlEventArgs e) { ed.removedPages.Add(e.Control); };
                ed.Frame.Show();
                Application.DoEvents();
                Modal.ThrowError();
                return ed;
            }
            catch
            {
                ed.Dispose();
                throw;
            }
        }

        /// <summary>
        /// A handler that fills in the LoginDlg (port null keeps the pre-filled one) and presses OK.
        /// </summary>
        public static Func<Form, bool> Login(string user, string password, string port)
        {
            return delegate (Form f)
            {
                if (!(f is LoginDlg))
                    return false;
                f.Controls["textBoxUserName"].Text = user;
                f.Controls["textBoxPassword"].Text = password;
                if (port != null)
                    f.Controls["textBoxPort"].Text = port;
                ((Button)f.Controls["buttonOK"]).PerformClick();
                return true;
            };
        }

        /// <summary>
        /// Closes the frame (unpublished maps are discarded: message boxes get their default
        /// answer, No), which logs out; then stops the server and removes the cache folder.
        /// </summary>
        public void Dispose()
        {
            Modal.Clear();
            try
            {
                Timer statusTimer = (Timer)Reflect.Get(typeof(MapApplication), "m_StatusMessageTimer");
                if (statusTimer != null)
                    statusTimer.Stop();
                if (Frame != null && !Frame.IsDisposed)
                    Frame.Close();
                Modal.CloseAll();
                foreach (Control page in removedPages)
                    page.Dispose();
            }
            finally
            {
                if (Server != null)
                    Server.Stop();
                try
                {
                    if (Folder != null)
                        Directory.Delete(Folder, true);
                }
                catch (IOException)
                {
                }
            }
            Modal.ThrowError();
        }
    }

    /// <summary>
    /// Answers modal forms (dialogs, message boxes) from a timer that ticks inside their message
    /// loops. A message box is answered by setting its DialogResult (e.g. f.DialogResult =
    /// DialogResult.Yes); a dialog by pressing its buttons (PerformClick). A modal form no
    /// handler takes gets a default answer: OK for OK/OKCancel boxes, No for YesNo/YesNoCancel
    /// boxes, Cancel otherwise.
    /// </summary>
    public static class Modal
    {
        private static readonly List<Func<Form, bool>> s_handlers = new List<Func<Form, bool>>();
        private static readonly HashSet<Form> s_answered = new HashSet<Form>();
        private static Exception s_error;
        private static bool s_hooked;
        [ThreadStatic]
        private static Timer s_timer;

        /// <summary>Texts of the message boxes shown (since the last Editor.Start or Reset).</summary>
        public static List<string> Seen = new List<string>();

        /// <summary>
        /// Offers every modal form that opens to the handler until it returns true; handlers
        /// registered earlier are asked first.
        /// </summary>
        public static void Answer(Func<Form, bool> handler)
        {
            Watch();
            s_handlers.Add(handler);
        }

        public static void Reset()
        {
            Clear();
            Seen.Clear();
        }

        internal static void Clear()
        {
            s_handlers.Clear();
            s_answered.Clear();
        }

        /// <summary>Disposes every open form (a test's MainFrame must be OpenForms[0]).</summary>
        internal static void CloseAll()
        {
            Watch();
            List<Form> forms = new List<Form>();
            foreach (Form f in Application.OpenForms)
                forms.Add(f);
            foreach (Form f in forms)
                f.Dispose();
        }

        /// <summary>Rethrows the first exception a handler or the UI thread raised.</summary>
        internal static void ThrowError()
        {
            Exception e = s_error;
            s_error = null;
            if (e != null)
                ExceptionDispatchInfo.Capture(e).Throw();
        }

        private static void Watch()
        {
            if (s_timer != null)
                return;
            if (!s_hooked)
                Application.ThreadException += delegate (object sender, System.Threading.ThreadExceptionEventArgs e)
                {
                    if (s_error == null)
                        s_error = e.Exception;
                };
            s_hooked = true;
            s_timer = new Timer();
            s_timer.Interval = 50;
            s_timer.Tick += Tick;
            s_timer.Start();
        }

        private static void Tick(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms)
                if (f.Modal && f.Visible && s_answered.Add(f))
                {
                    Form form = f;
                    // Answered outside the tick, so that a modal form opened by a handler gets answered too.
                    form.BeginInvoke(new MethodInvoker(delegate { Offer(form); }));
                }
        }

        private static void Offer(Form f)
        {
            string text = f.GetType().Name == "MessageBoxForm" ? (string)Reflect.Get(f, "msgbox_text") : null;
            if (text != null)
                Seen.Add(text);
            foreach (Func<Form, bool> handler in s_handlers.ToArray())
            {
                try
                {
                    if (handler(f))
                    {
                        s_handlers.Remove(handler);
                        return;
                    }
                }
                catch (Exception exc)
                {
                    if (s_error == null)
                        s_error = exc;
                    break;
                }
            }
            MessageBoxButtons buttons = text != null ? (MessageBoxButtons)Reflect.Get(f, "msgbox_buttons") : MessageBoxButtons.RetryCancel;
            f.DialogResult = buttons == MessageBoxButtons.OK || buttons == MessageBoxButtons.OKCancel ? DialogResult.OK :
                buttons == MessageBoxButtons.YesNo || buttons == MessageBoxButtons.YesNoCancel ? DialogResult.No : DialogResult.Cancel;
        }
    }

    public static class Reflect
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>Calls a (private) method; a Type as target calls a static one.</summary>
        public static object Call(object target, string method, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            for (; type != null; type = type.BaseType)
                foreach (MethodInfo m in type.GetMethods(Any))
                    if (m.Name == method && Fits(m.GetParameters(), args))
                    {
                        try
                        {
                            return m.Invoke(target is Type ? null : target, args);
                        }
                        catch (TargetInvocationException e)
                        {
                            ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                        }
                    }
            throw new MissingMethodException(method);
        }

        /// <summary>Reads a (private) field or property; a Type as target reads a static one.</summary>
        public static object Get(object target, string field)
        {
            Type type = target as Type ?? target.GetType();
            object obj = target is Type ? null : target;
            for (; type != null; type = type.BaseType)
            {
                FieldInfo f = type.GetField(field, Any);
                if (f != null)
                    return f.GetValue(obj);
                PropertyInfo p = type.GetProperty(field, Any);
                if (p != null)
                    return p.GetValue(obj, null);
            }
            throw new MissingFieldException(field);
        }

        private static bool Fits(ParameterInfo[] parameters, object[] args)
        {
            if (parameters.Length != args.Length)
                return false;
            for (int i = 0; i < args.Length; i++)
            {
                Type t = parameters[i].ParameterType;
                if (t.IsByRef)
                    t = t.GetElementType();
                if (args[i] == null ? t.IsValueType : !t.IsInstanceOfType(args[i]))
                    return false;
            }
            return true;
        }
    }
}
