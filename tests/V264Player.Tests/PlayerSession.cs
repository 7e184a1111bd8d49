using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace V264Player.Tests
{
    /// <summary>
    /// Reaches the main window the way the program does, behind the licence check: the stand-in
    /// server on a free port of 127.0.0.1, FormLogin.BeginConnect with a profile for it, then the
    /// test's steps on the UI thread once <paramref name="ready"/> holds.
    /// </summary>
    internal sealed class PlayerSession
    {
        public static readonly string ServerConfig = Path.Combine(Path.GetDirectoryName(typeof(PlayerSession).Assembly.Location), "server.json");

        public StandInServer.StreamingServer Server { get; private set; }
        public FormLogin Login { get; private set; }
        public FormMain Main => Login == null ? null : Field<FormMain>(Login, "_formMain");

        public static void Run(Action<PlayerSession> steps, string password = "admin", Func<PlayerSession, bool> ready = null, int port = 0)
        {
            ready = ready ?? (s => s.Main != null && s.Main.IsHandleCreated);
            // Under the test runner the entry assembly is the runner's, not the player's.
            typeof(Globals).GetField("_entryAssembly", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, typeof(FormLogin).Assembly);
            Exception failure = null;
            var thread = new Thread(() =>
            {
                var session = new PlayerSession { Server = new StandInServer.StreamingServer(IPAddress.Loopback, port, ServerConfig, null) };
                session.Server.Start();
                bool done = false;
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                // An exception in a UI handler fails the test instead of opening an error dialog.
                ThreadExceptionEventHandler uiFault = (sender, e) => failure = failure ?? e.Exception;
                Application.ThreadException += uiFault;
                try
                {
                    session.Login = new FormLogin(false, null);
                    // A hidden form gets its handle only when asked; FormLogin hands its callbacks to it.
                    IntPtr loginHandle = session.Login.Handle;
                    // The steps run inside the innermost message loop (FormLogin keeps one while
                    // FormMain is open), so they can pump messages while they wait.
                    bool started = false;
                    timer.Tick += (sender, e) =>
                    {
                        // Once the steps are done, whatever the program still opens (the login
                        // window's licence refusal after a logout) is closed.
                        if (done)
                        {
                            CloseForms();
                            return;
                        }
                        if (started || (failure == null && !ready(session) && !Expired(ref deadline))) return;
                        started = true;
                        try { steps(session); }
                        catch (Exception ex) { failure = ex; }
                        finally
                        {
                            done = true;
                            CloseForms();
                        }
                    };
                    deadline = DateTime.Now.AddSeconds(20);
                    timer.Start();
                    // As a user types them: BeginConnect takes the credentials from the text boxes.
                    Field<TextBox>(session.Login, "textBoxUser").Text = "admin";
                    Field<TextBox>(session.Login, "textBoxPass").Text = password;
                    session.Login.BeginConnect(new ConnectionProfile("Stand-in", "127.0.0.1", (uint)session.Server.Port, "", "", false, false, false));
                    // After the steps, up to three seconds for the program's own closing.
                    DateTime end = DateTime.MaxValue;
                    while (!done || (DateTime.Now < end && Application.OpenForms.Cast<Form>().Any(f => !f.InvokeRequired && f.Visible)))
                    {
                        if (done && end == DateTime.MaxValue) end = DateTime.Now.AddSeconds(3);
                        Application.DoEvents();
                        Thread.Sleep(5);
                    }
                }
                catch (Exception ex) { failure = failure ?? ex; }
                finally
                {
                    timer.Dispose();
                    session.Login?.Dispose();
                    Application.ThreadException -= uiFault;
                    session.Server.Stop();
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null) throw new Exception("Player session failed: " + failure.Message, failure);
        }

        [ThreadStatic] private static DateTime deadline;

        private static void CloseForms()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired).ToList()) form.Close();
        }

        private static bool Expired(ref DateTime until)
        {
            if (DateTime.Now < until) return false;
            throw new TimeoutException("The player did not reach the state the test waits for.");
        }

        /// <summary>
        /// Pumps the UI thread until the condition holds.
        /// </summary>
        public static void WaitFor(Func<bool> condition, int timeoutMs = 10000)
        {
            DateTime until = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                if (DateTime.Now > until) throw new TimeoutException("Condition not met in " + timeoutMs + " ms.");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        public static void Call(object owner, string name, params object[] args)
        {
            owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, args);
        }
    }
}
