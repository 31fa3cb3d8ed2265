/*
 * Runs the main window of a client that logs in over HTTP, shows the server's page in an embedded
 * browser, and keeps a TCP socket to the server whose messages it passes to that page's script
 * functions. Settings and saved credentials go through a local database object created on load. A
 * worker thread reads the socket and hands each chunk to the UI thread with BeginInvoke. A
 * one-second timer sends keep-alives and reconnects when no reply comes. Because the form is
 * COM-visible and is the page's ObjectForScripting, page script calls its public methods to send,
 * open child windows, show popups and read files.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Net;
using System.Text;
using System.IO;

namespace oaclient
{
    [ComVisible(true)]
    public partial class mainForm : Form
    {
        private delegate void myinvoke();
        private delegate void myinvokestr(string msg);
        private delegate void myinvokefile(string msg, long filesize);
        private Thread receiveThread;
        private Socket clientSocket;
        /// <summary>
        /// One receive buffer of 1,048,576 bytes, so a single Receive call returns at most that
        /// much, and each chunk is decoded and dispatched on its own.
        /// </summary>
        private static byte[] buffer = new byte[1024 * 1024];
        /// <summary>
        /// connected gates connectsend. linksuccess is set by the server's connect reply and
        /// decides the offline notice on close. firstsuccess stays true after the first reply and
        /// enables keep-alives.
        /// </summary>
        private static bool connected = false;
        private static bool linksuccess = false;
        private static bool firstsuccess = false;
        /// <summary>
        /// A shared result slot: linkserver and loginsubmitcheck write an error text or the HTTP
        /// reply here, and the callback they post reads it on the UI thread.
        /// </summary>
        string msg = "";
        string fromaddr = "";
        string adminid = "";
        string mdbpath = "";
        string closemsg = "";
        string linkstype = "";
        /// <summary>
        /// An identifier made once per run on load and sent with every connect message.
        /// </summary>
        string clientrand = "";
        access mdb;
        int serverport = 0;
        string serverIP = "127.0.0.1";
        string serverurl = "http://192.168.1.81:90/rock/";
        /// <summary>
        /// Keep-alive counters in one-second ticks. runtime counts up to dingtime before a
        /// keep-alive is sent. waitreply is 1 while a reply is awaited, and waittime counts the
        /// seconds of that wait.
        /// </summary>
        int runtime = 0;
        int waittime = 0;
        int waitreply = 0;
        int dingtime = 30;
        popupForm popup = null;
        string popupid = "";
        /// <summary>
        /// Parallel lists: the key of each child window opened with a non-empty key, and that
        /// window at the same index. Entries are only added, so lookups take the last match.
        /// </summary>
        ArrayList winopen = new ArrayList();
        ArrayList winopenform = new ArrayList();
        public mainForm()
        {
            InitializeComponent();
        }
        private void mainForm_Load(object sender, EventArgs e)
        {
            // Every later get/set goes through mdb, so it must exist before initset and the
            // autologin check below.
            mdbpath = Application.StartupPath + @"\reim.mdb";
            mdb = new access(mdbpath);
            clientrand = createrand();
            Rectangle rect = SystemInformation.VirtualScreen;
            // Puts the window 25 pixels in from the right edge and 20 above centre. For example,
            // on a 1920x1080 screen with a 270x560 window: Left = 1920-270-25 = 1625 and Top =
            // (1080-560)/2-20 = 240.
            this.Left = rect.Width - this.Width - 25;
            this.Top = (rect.Height - this.Height) / 2 - 20;
            msgtip.Text = "";
            initset();
            addMenu();
            pass.PasswordChar = '*';
            // The fields are filled only when the flag was saved as "1". The password is stored
            // encoded and is decoded here.
            if (mdb.get("autologin") == "1")
            {
                user.Text = mdb.get("lognuser");
                pass.Text = webim.decode(mdb.get("lognpass"));
                autologin.Checked = true;
            }
            banquanla.Text = "Copyright @ REIM 版权所有 www.vendor-im.example";
        }
        /// <summary>
        /// Joins the time to the second (yyyyMMddHHmmss) with a number from 100 to 998, since Next
        /// excludes its upper bound, giving a 17-character string.
        /// </summary>
        private String createrand()
        {
            Random random = new Random();
            int num = random.Next(100, 999);
            string datetimestr = System.DateTime.Now.ToString("yyyyMMddHHmmss");
            return datetimestr + num;
        }
        private void addMenu() {

            ContextMenu menu = new ContextMenu();
            MenuItem item = new MenuItem("打开窗口");
            item.Click += new System.EventHandler(this.menu1_Click);
            menu.MenuItems.Add(item);
            MenuItem item2 = new MenuItem("退出");
            item2.Click += new System.EventHandler(this.menu2_Click);
            menu.MenuItems.Add(item2);
            notifyIcon1.ContextMenu = menu;
        }
        private void menu1_Click(Object sender, System.EventArgs e)
        {
            openform();
        }
        private void menu2_Click(Object sender, System.EventArgs e)
        {
            formclose();
        }
        /// <summary>
        /// Opens a socket and starts its receive thread only when not already connected. In every
        /// case it posts linkback, which reads msg: empty means success, otherwise msg holds the
        /// exception text. Connect runs on the calling thread.
        /// </summary>
        private void linkserver()
        {
            try{
                if (connected == false)
                {
                    IPAddress ip = IPAddress.Parse(serverIP);
                    clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    clientSocket.Connect(new IPEndPoint(ip, this.serverport));
                    connected = true;
                    receiveThread = new Thread(ReceiveMessage);
                    receiveThread.Start();
                }
                // Also cleared when already connected, so linkback resends the connect message
                // over the existing socket.
                msg = "";
            }catch (Exception ex)
            {
                msg = ex.Message;
                if (clientSocket != null)
                    clientSocket.Close();
            }
            finally
            {
                // In finally, so linkback runs after success and after failure alike.
                this.BeginInvoke(new myinvoke(linkback));
            }
        }
        private void linkback()
        {
            if (msg == "")
            {
                // Fields are joined by @@@: command, user id, link type and the per-run id. For
                // example, user 5 with type task gives connect@@@5@@@task@@@ followed by the id.
                connectsend("connect@@@" + adminid+"@@@"+ linkstype+"@@@" + clientrand);
                connected = true;
            }
            else
            {
                runscript("connectchange", msg, "");
                connected = false;
            }
        }
        /// <summary>
        /// The "fist" type is what ReceiveBack compares the reply's third field with before sending
        /// the online notice. heartbeat reconnects with "task" instead.
        /// </summary>
        public void connectserver(string uid)
        {
            this.connectservertype(uid, "fist");
        }
        private void connectservertype(string uid,string type)
        {
            adminid = uid;
            linkstype = type;
            linkserver();
        }
        /// <summary>
        /// Loops on a worker thread bound to the socket captured at its start. A zero-byte Receive
        /// means the peer closed; it is turned into an exception so that a close and a real error
        /// both leave through the catch.
        /// </summary>
        private void ReceiveMessage()
        {
            Socket sock = clientSocket;
            while (true)
            {
                try
                {
                    int receiveNumber = sock.Receive(buffer);
                    if (receiveNumber > 0)
                    {
                        fromaddr = sock.RemoteEndPoint.ToString();
                        this.BeginInvoke(new myinvokestr(ReceiveBack), Encoding.UTF8.GetString(buffer, 0, receiveNumber));
                    }
                    else
                    {
                        throw new SocketException((int)SocketError.Disconnecting);
                    }
                }
                catch (Exception)
                {
                    // BeginInvoke can throw once the form's handle is gone, for example during
                    // shutdown. That exception is swallowed here.
                    try
                    {
                        //重连后旧连接的结束不再关闭新连接
                        if (clientSocket == null || clientSocket == sock)
                            this.BeginInvoke(new myinvoke(closeback));
                    }
                    catch (Exception)
                    {

                    }
                    // Leaving the loop ends the thread. A new thread is started only by
                    // linkserver.
                    break;
                }
            }
        }
        private void ReceiveBack(string msg)
        {
            Console.WriteLine("收到到{0}说：{1}", fromaddr, msg);
            string act1 = "";
            string act2 = "";
            string act3 = "";
            string[] arr = msg.Split(new string[] { "@@@" }, StringSplitOptions.None);
            int arrlen = arr.Length;
            if (arrlen > 0)
                act1 = arr[0];
            if (arrlen > 1)
                act2 = arr[1];
            if (arrlen > 2)
                act3 = arr[2];
            if (act1 == "connect")
            {
                runscript("connectchange", "success", act3);
                if (act3 == "fist")
                {
                    this.onofflinetz("online");
                }
                linksuccess = true;
                firstsuccess = true;
            }
            else if (act1 == "connectclose")
            {
                // Keeps the server's reason in closemsg and closes without the offline notice.
                closemsg = act3;
                closeConnect(false);
            }
            else if (act1 == "connectother")
            {
                runscript("connectclose", act3, "");
            }
            else if (act1 == "receive")
            {
                runscript("connectreceive", act2, act3);
            }
            else if (act1 == "tasklinks")
            {
                // The keep-alive reply stops heartbeat's ten-second reconnect countdown.
                this.waitreply = 0;
            }
            else {
                runscript("connectreceother", msg, "");
            }
        }
        private void onofflinetz(string s1)
        {

        }
        /// <summary>
        /// Runs on the UI thread after the current socket's loop ends. It clears the reason
        /// afterwards, so a later drop with no connectclose reports an empty one.
        /// </summary>
        private void closeback()
        {
            runscript("connectclose", closemsg, "");
            closeConnect(true);
            closemsg = "";
            
        }
        /// <summary>
        /// Each step checks for null, so it works with nothing open. linksuccess is read for the
        /// notice before it is reset.
        /// </summary>
        private void closeConnect(bool notifyoffline)
        {
           
            if (clientSocket != null)
            {
                if (notifyoffline == true && linksuccess == true)
                    this.onofflinetz("offline");
                clientSocket.Close();
            }
            clientSocket = null;
            if (receiveThread != null)
                receiveThread.Abort();
            connected = false;
            linksuccess = false;
        }
        private void loginbtn_Click(object sender, EventArgs e)
        {
            login();
        }
        /// <summary>
        /// Checks in order: port configured, user name, password. Credentials and the flag are
        /// saved on every attempt, even one that fails. The flag only decides whether Load fills
        /// them in next time.
        /// </summary>
        private void login() {
            if (serverport == 0)
            {
                msgtip.Text = "还没有设置";
            }else if (user.Text == "")
            {
                msgtip.Text = "用户名不能为空";
            }else if (pass.Text == "")
            {
                msgtip.Text = "密码不能为空";
            }else{
                msgtip.Text = "";
                loginbtn.Enabled = false;
                cogbtn.Enabled = false;
                loginbtn.Text = "登录中...";
                mdb.set("lognuser", user.Text);
                mdb.set("lognpass", webim.encode(pass.Text));
                string autologstr = "0";
                if (autologin.Checked == true)
                    autologstr = "1";
                mdb.set("autologin", autologstr);
                this.loginsubmit();
            }
        }
        private void loginsubmit()
        {
            // Both values are escaped with EscapeDataString, so characters such as & or spaces
            // don't break the query.
            string url = serverurl+"?m=login&d=webim&adminuser=" + Uri.EscapeDataString(user.Text) + "&adminpass=" + Uri.EscapeDataString(pass.Text) + "&a=check&ajaxbool=true";
            Thread th = new Thread(loginsubmitcheck);
            th.Name = "登录";
            th.Start(url);
        }
        /// <summary>
        /// Runs on the worker thread started above; the blocking fetch stays off the UI thread.
        /// </summary>
        private void loginsubmitcheck(object runurl)
        {
            msg = webim.geturlstr(runurl.ToString());
            this.BeginInvoke(new myinvoke(loginsubmitchecks));
        }
        private void loginsubmitchecks()
        {
            // The reply must start with success@@@. Substring(10) drops those ten characters, so
            // success@@@abc yields the token abc.
            if (msg.IndexOf("success@@@") == 0)
            {
                groupBox1.Visible = false;
                banquanla.Visible = false;
                loginsuccess(msg.Substring(10));
            }
            else
            {
                // Any other reply is shown as the error and the buttons are restored.
                msgtip.Text = msg;
                loginbtn.Enabled = true;
                cogbtn.Enabled = true;
                loginbtn.Text = "登录";
            }
        }
        private void loginsuccess(string token) {
            webBrowser.Visible = true;
            webBrowser.Navigate(serverurl+"?rocktoken=" + token);
            // Exposes this form's public methods to the page's script.
            webBrowser.ObjectForScripting = this;
        }
        private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            string title = webBrowser.Document.Title;
            this.Text =title;
            notifyIcon1.Text = title;
        }
        /// <summary>
        /// Calls the page function named act with two arguments. Exceptions are caught and dropped,
        /// so a missing page or function has no effect.
        /// </summary>
        public void runscript(String act, String can, String can1)
        {
            Object[] args = new Object[2] { can, can1 };
            try
            {
                webBrowser.Document.InvokeScript(act, args);
            }catch(Exception){
            }
        }
        public void setdingtime(int time)
        {
            dingtime = time;
        }
        private void timer1_Tick(object sender, EventArgs e)
        {
            heartbeat();
        }
        /// <summary>
        /// With dingtime 30, runtime rises to 30 over 30 ticks. On the 31st tick dingshilink sends
        /// and resets it, so keep-alives go out every 31 ticks.
        /// </summary>
        private void heartbeat()
        {
            if (runtime >= dingtime)
            {
                dingshilink();
            }
            else
            {
                runtime++;
            }
            if (waitreply == 1)
                waittime++;
            // Ten ticks without a tasklinks reply start a reconnect of type task. connected is
            // cleared first so linkserver opens a new socket. The old one is closed afterwards, so
            // its loop sees clientSocket replaced and posts no closeback.
            if (waittime == 10)
            {
                if (waitreply == 1)
                { 
                    Socket oldsocket = clientSocket;
                    connected = false;
                    connectservertype(adminid, "task");
                    waitreply = 0;
                    if (oldsocket != null)
                        oldsocket.Close();
                }
            }
        }
        private void dingshilink()
        {
            runtime = 0;
            if (!(firstsuccess == true && adminid != ""))
                return;
            waitreply = 1;
            waittime = 0;
            connectsend("tasklinks@@@"+adminid+"@@@dingtime"+adminid);
        }
        /// <summary>
        /// Returns false when not connected or when Send throws. true means only that Send
        /// returned.
        /// </summary>
        public bool connectsend(string msg)
        {
            if(connected==false)
                return false;
            try
            {
                clientSocket.Send(Encoding.UTF8.GetBytes(msg));
                return true;
            }catch(Exception){
                return false;
            }
        }
        private void mainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes with the offline notice so the receive thread ends with the window.
            closeConnect(true);
        }
        private void cogbtn_Click(object sender, EventArgs e)
        {
            cogForm cogf = new cogForm();
            cogf.setPath(mdbpath);
            // Settings are reloaded only when the dialog returns OK.
            if (cogf.ShowDialog() == DialogResult.OK)
            {
                initset();
            }
            cogf = null;
        }
        /// <summary>
        /// An empty stored port keeps the previous value. A serverport of 0 makes login refuse to
        /// start.
        /// </summary>
        private void initset()
        {
            serverurl = mdb.get("url");
            serverIP = mdb.get("ip");
            string port = mdb.get("port");
            if (port != "")
                serverport = Convert.ToInt32(port);
        }
        /// <summary>
        /// Show on a disposed popup throws; that is how a closed popup is detected and replaced.
        /// Otherwise the one popup is reused.
        /// </summary>
        public void showapopup(string msg, string popid,string url)
        {
            try
            {
                popup.Show();
            }catch(Exception){
                popup = null;
            }
            if (popup == null)
                popup = new popupForm();
            this.popupid = popid;
            popup.Show();
            popup.setTitle("REIM提示", msg, url);
            popup.setForm(this);
        }
        public void closepopup()
        {
            if (popup != null)
                popup.Close();
            popup = null;
        }
        /// <summary>
        /// Closes the popup first, then passes the stored popup id to the page.
        /// </summary>
        public void popupback()
        {
            closepopup();
            runscript("connectpopopen", popupid, "");
        }
        public void connectopenurl(string url)
        {
            runscript("connectopenurl", url, ""); 
        }
        /// <summary>
        /// Reuses the live window registered under num, otherwise creates one. An empty num always
        /// gives a new, unregistered window. A url containing no "http" anywhere is prefixed with
        /// serverurl.
        /// </summary>
        public void open(string title,string num, string url, int w, int h)
        {
            windowForm win = this.getwinopen(num);
            if (win == null)
            {
                win = new windowForm();
                if (num != "")
                {
                    winopen.Add(num);
                    winopenform.Add(win);
                }
                if (url.IndexOf("http") < 0)
                    url = serverurl + url;
                win.setCont(title, url);
                win.setForm(this);
                win.setWindowWh(w,h);
            }
            win.Show();
            win.Visible = true;
            win.WindowState = FormWindowState.Normal;
            win.Activate();
        }
        public bool runwinopen(string num, string funs, string can1, string can2)
        {
            windowForm win = this.getwinopen(num);
            bool found = false;
            if (win != null) {
                // The fourth script argument is always empty. The result tells the caller whether
                // a window was found.
                win.runscript(funs, can1, can2,"");
                found = true;
            }
            return found;
        }
        public void winfocus(string num)
        {
            windowForm win = this.getwinopen(num);
            if (win != null)
            {
                win.Show();
                win.Visible = true;
                win.WindowState = FormWindowState.Normal;
                win.Activate();
            }
        }
        /// <summary>
        /// LastIndexOf takes the newest window for a key, since the key is added again after its
        /// earlier window closes. Show throws for a disposed window, and that becomes null. It also
        /// shows a hidden window.
        /// </summary>
        public windowForm getwinopen(string num) {
            windowForm win = null;
            if (num == "")
                return win;
            int index = winopen.LastIndexOf(num);
            if (index > -1)
                win = (windowForm)winopenform[index];
            if (win != null){
                try
                {
                    win.Show();
                }catch(Exception){
                    win = null;
                }
            }
            return win;
        }
        /// <summary>
        /// Only paths recorded in webim.selectfiles by a file dialog are read; any other path
        /// becomes empty. Reading happens on a worker thread.
        /// </summary>
        public void getfilebase64(string path) {
           
            if (!webim.selectfiles.Contains(path))
                path = "";
            Thread readthread = new Thread(readfilebase64);
            readthread.Start(path);
        }
        private void readfilebase64(object path)
        {
            // Both the read and the size run on the worker thread; only the results are posted to
            // the UI thread.
            this.BeginInvoke(new myinvokefile(readfileback), webim.getfilebase64(path.ToString()), this.getfilesize(path.ToString()));
        }
        private void readfileback(string msg, long filesize)
        {
            this.runscript("connectreadfileback", msg,filesize+"");
        }
        public long getfilesize(string path) {
            return webim.getfilesize(path);
        }
        /// <summary>
        /// Flag 0 presses a key and 0x2 releases it.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "keybd_event")]
        public static extern void keybd_event(byte bVk, byte bScan, int dwFlags,int dwExtraInfo);
        /// <summary>
        /// Presses Ctrl, Alt and A, then releases them in the same order.
        /// </summary>
        public void cropScreen() {
            keybd_event((byte)Keys.ControlKey, 0, 0, 0);
            keybd_event((byte)Keys.Menu, 0, 0, 0);
            keybd_event((byte)Keys.A, 0, 0, 0);
            keybd_event((byte)Keys.ControlKey, 0, 0x2, 0);
            keybd_event((byte)Keys.Menu, 0, 0x2, 0);
            keybd_event((byte)Keys.A, 0, 0x2, 0);
        }
        public void formclose() {
            this.Close();
        }
        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            openform();
        }
        private void openform()
        {
            this.Visible = true;
            this.WindowState = FormWindowState.Normal;
            this.Activate();
        }
        private void mainForm_Resize(object sender, EventArgs e)
        {
            // Minimising hides the window; the tray icon's double-click or its menu shows it
            // again.
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.Visible = false;
            }
        }
        private void user_keyup(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                pass.Focus();
        }
        private void pass_Keyup(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                login();
        }
        public void addhistory(string name, string namdid, string type, string lastdt)
        {
            // Saves under the logged-in adminid. delhistory uses the same call with "del".
            mdb.addhistory(adminid, name, namdid, type, lastdt, "add");
        }
        public void delhistory(string type, string namdid)
        {
            mdb.addhistory(adminid, "", namdid, type,"","del");
        }
        public string gethistory(string uid)
        {
            return mdb.gethistory(uid);
        }
        public void changeicon(int lx)
        {
            // The relative paths resolve against the current directory. lx 1 picks the alternate
            // icon; any other value picks the default.
            string icopath = "resources/logo.ico";
            if(lx==1)
            icopath = "resources/logo1.ico";
            notifyIcon1.Icon=new Icon(icopath);
        }
        public void moveform()
        {
                
        }
    }
}
