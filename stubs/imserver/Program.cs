// 服务器替身：本机没有客户端要连的办公/即时通信服务器，这个小程序只做客户端调用的部分，
// 只在127.0.0.1上监听。HTTP（默认8090）：登录验证和登录后的页面；Socket（默认8091）：推送消息和心跳。
// 用户在users.txt里，每行：uid,用户名,密码,显示名。
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace imserver
{
    public class Program
    {
        static Dictionary<string, string[]> tokens = new Dictionary<string, string[]>();
        static Dictionary<Socket, string> links = new Dictionary<Socket, string>();

        public static void Main(string[] args)
        {
            int httpport = args.Length > 0 ? int.Parse(args[0]) : 8090;
            int sockport = args.Length > 1 ? int.Parse(args[1]) : 8091;
            TcpListener listener = new TcpListener(IPAddress.Loopback, sockport);
            listener.Start();
            background(delegate()
            {
                while (true)
                {
                    Socket sock = listener.AcceptSocket();
                    background(delegate() { linkrun(sock); });
                }
            });
            HttpListener http = new HttpListener();
            http.Prefixes.Add("http://127.0.0.1:" + httpport + "/");
            http.Start();
            Console.WriteLine("http://127.0.0.1:" + httpport + "/  socket 127.0.0.1:" + sockport);
            while (true)
                answer(http.GetContext());
        }
        static void background(ThreadStart run)
        {
            Thread th = new Thread(run);
            th.IsBackground = true;
            th.Start();
        }
        static void answer(HttpListenerContext ctx)
        {
            var q = ctx.Request.QueryString;
            string type = "text/plain", text = "error:未知的请求";
            if (q["m"] == "login" && q["a"] == "check")
            {
                text = "用户名或密码错误";
                foreach (string line in File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + "users.txt"))
                {
                    string[] user = line.Split(',');
                    if (user.Length == 4 && user[1] == q["adminuser"] && user[2] == q["adminpass"])
                    {
                        string token = Guid.NewGuid().ToString("N");
                        lock (tokens) tokens[token] = user;
                        text = "success@@@" + token;
                    }
                }
            }
            else if (q["rocktoken"] != null)
            {
                string[] user;
                lock (tokens) tokens.TryGetValue(q["rocktoken"], out user);
                if (user == null)
                    text = "error:登录已失效";
                else
                {
                    type = "text/html";
                    text = page(user);
                }
            }
            Console.WriteLine("http " + ctx.Request.Url + " -> " + (type == "text/html" ? "页面" : text));
            byte[] data = Encoding.UTF8.GetBytes(text);
            ctx.Response.ContentType = type + "; charset=utf-8";
            ctx.Response.OutputStream.Write(data, 0, data.Length);
            ctx.Response.Close();
        }
        static string page(string[] user)
        {
            string js = "function show(s){var d=document.createElement('div');d.innerText=s;document.body.appendChild(d);}\n";
            foreach (string f in new string[] { "connectchange", "connectreceive", "connectclose", "connectreceother", "connectpopopen", "connectopenurl", "connectreadfileback" })
                js += "function " + f + "(a,b,c){show('" + f + " '+a+' '+(b||'')+' '+(c||''));}\n";
            js += "window.onload=function(){window.external.connectserver('" + user[0] + "');};\n";
            return "<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>" + WebUtility.HtmlEncode(user[3])
                + "</title></head><body><script>\n" + js + "</script></body></html>";
        }
        static void linkrun(Socket sock)
        {
            byte[] buf = new byte[1024 * 1024];
            try
            {
                int len;
                while ((len = sock.Receive(buf)) > 0)
                {
                    string msg = Encoding.UTF8.GetString(buf, 0, len);
                    Console.WriteLine("socket " + sock.RemoteEndPoint + " 收到 " + msg);
                    string[] arr = msg.Split(new string[] { "@@@" }, StringSplitOptions.None);
                    if (arr[0] == "connect" && arr.Length > 2)
                    {
                        lock (links) links[sock] = arr[1];
                        send(sock, "connect@@@" + arr[1] + "@@@" + arr[2]);
                    }
                    else if (arr[0] == "tasklinks")
                    {
                        send(sock, "tasklinks");
                    }
                    else if (arr[0] == "send" && arr.Length > 2)
                    {
                        List<Socket> to = new List<Socket>();
                        string from;
                        lock (links)
                        {
                            links.TryGetValue(sock, out from);
                            foreach (KeyValuePair<Socket, string> link in links)
                                if (link.Value == arr[1]) to.Add(link.Key);
                        }
                        foreach (Socket s in to)
                            send(s, "receive@@@" + from + "@@@" + msg.Substring(arr[0].Length + arr[1].Length + 6));
                    }
                }
            }
            catch (Exception) { }
            lock (links) links.Remove(sock);
            Console.WriteLine("socket 断开");
            sock.Close();
        }
        static void send(Socket sock, string msg)
        {
            Console.WriteLine("socket " + sock.RemoteEndPoint + " 发送 " + msg);
            try { sock.Send(Encoding.UTF8.GetBytes(msg)); }
            catch (Exception) { }
        }
    }
}
