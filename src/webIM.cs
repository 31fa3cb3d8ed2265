/*
 * Static helpers that fetch a URL's body as UTF-8 text, read a local file as lines, as Base64 or
 * as a size, and shift every character of a string up or down. Most failures come back as values
 * rather than exceptions: an "error:"-prefixed string, an empty or partial list, or an empty
 * string. Two static fields hold a server URL and a list of selected file paths for other code to
 * share.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Net;

namespace oaclient
{
    static class webim
    {
        //封装的统一读取URL信息函数
        public static string geturlstr(string strUrl)//传入URL
        {
            string srcString = "";//返回变量;
            WebResponse wResp = null;
            try
            {
                //请求URL
                WebRequest wReq = WebRequest.Create(strUrl + "&rand=" + new Random().Next());
                // The timeout is in milliseconds, so 999999 is about 16.7 minutes.
                wReq.Timeout = 999999; //设置超时时间
                wResp = wReq.GetResponse();
                //获取URL信息
                StreamReader sr = new System.IO.StreamReader(wResp.GetResponseStream(), System.Text.Encoding.UTF8);
                srcString = sr.ReadToEnd();
                sr.Close(); sr.Dispose(); wResp.Close();
                //释放资源
            }
            catch (Exception e) { srcString = "error:" + e.Message; }
            finally { if (wResp != null) wResp.Close(); }
            // Errors are logged and returned rather than thrown, so callers must check for the
            // "error:" prefix.
            System.Console.WriteLine(strUrl +"："+ srcString);
            return srcString;
        }
        //获取文件列表
        public static List<string> getfile(string path)
        {
            List<string> listVector = new List<string>();//定义返回变量
            try
            {
                string str = "";
                if (File.Exists(path))
                {
                    StreamReader sr = new StreamReader(path, Encoding.Default);
                    // If reading fails partway, the catch below keeps the lines already added, so
                    // the list can be partial.
                    while ((str = sr.ReadLine()) != null)
                    {
                        listVector.Add(str);
                    }
                    sr.Close();
                }
            }
            catch (Exception) { }
            return listVector;
        }
        //获取文件的Base64编码
        public static string getfilebase64(string path)
        {
            string srcString = "";
            FileStream fs = null;
            try
            {
                if (File.Exists(path))
                {
                    fs = File.OpenRead(path); //OpenRead
                    BinaryReader br = new BinaryReader(fs);
                    // Convert.ToInt32 throws OverflowException for files over Int32.MaxValue bytes:
                    // such a file gives "", as a missing file does.
                    Byte[] bytes = br.ReadBytes(Convert.ToInt32(fs.Length));

                    srcString = Convert.ToBase64String(bytes);
                    br.Close(); fs.Close();
                }
            }
            catch (Exception) { }
            finally { if (fs != null) fs.Close(); }
            return srcString;
        }
        //获取文件size
        public static long getfilesize(string path)
        {
            long size = 0;
            if (File.Exists(path))
            {
                // A missing file gives 0, the same as an empty file.
                size = new FileInfo(path).Length;
            }
            return size;
        }

        //webIM
        public static string encode(string str)
        {
            string retstr = "";
            for (int i = 0; i < str.Length; i++)
            {
                // Each character moves up by 6, so "a" (97) becomes "g" (103); the char cast wraps
                // modulo 65536, and decode reverses this exactly.
                retstr = retstr + (char)(str[i] + 8 - 2);
            }
            return retstr;
        }
        //webIM
        public static string decode(string str)
        {
            string retstr = "";
            for (int i = 0; i < str.Length; i++)
            {
                retstr = retstr + (char)(str[i] - 8 + 2);
            }
            return retstr;
        }

        public static string serverurl = "";
        //用户在选择框里选的文件，页面只能读这些
        public static List<string> selectfiles = new List<string>();
    }
}
