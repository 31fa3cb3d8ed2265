/*
 * Test helpers that start the in-process server once on fixed local ports, write client settings
 * into an Access database beside the test executable, and drive the main form on its own STA
 * thread. Most waits go through pump, which processes window messages while polling a condition
 * until a timeout. A typical test calls listen so the client's saved port points at a fresh
 * loopback listener, runs the form, then accepts, reads and sends on the socket, and finishes with
 * reset.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace oaclient.tests
{
    //测试用的窗口线程、设置和socket
    static class ui
    {
        public const string url = "http://127.0.0.1:18090/";
        /// <summary>
        /// Runs once, before ui is first used. The server runs on a background thread so it won't
        /// keep the test process alive, and startup waits up to 10 s for a TCP connect to 18090 to
        /// succeed.
        /// </summary>
        static ui()
        {
            Thread th = new Thread(delegate() { imserver.Program.Main(new string[] { "18090", "18091" }); });
            th.IsBackground = true;
            th.Start();
            pump(delegate() { try { new TcpClient("127.0.0.1", 18090).Close(); return true; } catch (SocketException) { return false; } }, 10000);
        }
        public static access mdb()
        {
            return new access(Path.Combine(Application.StartupPath, "reim.mdb"));
        }
        public static void settings(string url, string ip, string port)
        {
            access m = mdb();
            m.set("url", url);
            m.set("ip", ip);
            m.set("port", port);
        }
        //主窗口和它的消息都在一个STA线程上
        public static void run(Action<mainForm> body)
        {
            // An exception from body is captured on the STA thread and rethrown on the caller
            // after Join, keeping its stack trace, so the test fails.
            ExceptionDispatchInfo err = null;
            Thread th = new Thread(delegate()
            {
                mainForm form = new mainForm();
                try
                {
                    form.Show();
                    body(form);
                }
                catch (Exception e) { err = ExceptionDispatchInfo.Capture(e); }
                // The form is closed even when body throws, and the 100 ms pump lets the close
                // messages run.
                form.Close();
                pump(delegate() { return false; }, 100);
            });
            th.SetApartmentState(ApartmentState.STA);
            th.Start();
            th.Join();
            if (err != null)
                err.Throw();
        }
        /// <summary>
        /// Returns true as soon as until holds, checking after each DoEvents with 20 ms sleeps
        /// between checks; with ms = 100 that is roughly five checks before false.
        /// </summary>
        public static bool pump(Func<bool> until, int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                if (until())
                    return true;
                Thread.Sleep(20);
            }
            return false;
        }
        public static T find<T>(Control form, string name) where T : Control
        {
            // Find searches child controls recursively, and indexing [0] throws when no control
            // has that name.
            return (T)form.Controls.Find(name, true)[0];
        }
        public static T open<T>() where T : Form
        {
            foreach (Form f in Application.OpenForms)
                if (f is T && f.Visible)
                    return (T)f;
            return null;
        }
        //模态对话框打开后再操作它
        public static void dialog(Action<Form> act)
        {
            // The timer ticks on the calling thread's message loop, which a modal loop keeps
            // running. So dialog must be called before the step that opens the dialog, and act
            // runs once on the first visible modal form.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                    if (f.Modal && f.Visible)
                    {
                        timer.Stop();
                        act(f);
                        return;
                    }
            };
            timer.Start();
        }
        public static TcpListener listen()
        {
            // Port 0 lets the OS pick a free port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            settings(url, "127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port.ToString());
            return listener;
        }
        public static Socket accept(TcpListener listener)
        {
            Assert.True(pump(delegate() { return listener.Pending(); }, 15000));
            return listener.AcceptSocket();
        }
        public static string read(Socket sock)
        {
            Assert.True(pump(delegate() { return sock.Available > 0; }, 5000));
            byte[] buf = new byte[4096];
            // Returns only what a single Receive delivers, at most 4096 bytes.
            return Encoding.UTF8.GetString(buf, 0, sock.Receive(buf));
        }
        public static void send(Socket sock, string msg)
        {
            sock.Send(Encoding.UTF8.GetBytes(msg));
            // The 300 ms pump gives the form time to handle the message.
            pump(delegate() { return false; }, 300);
        }
        //RST结束对方还在读的旧连接
        public static void reset(TcpListener listener, params Socket[] socks)
        {
            foreach (Socket sock in socks)
            {
                // Lingering with a zero timeout makes Close send RST instead of the usual FIN.
                sock.LingerState = new LingerOption(true, 0);
                sock.Close();
            }
            listener.Stop();
        }
    }
}
