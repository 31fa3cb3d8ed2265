/*
 * Shows one server page in a child window. Page script can call the public methods here, because
 * the form is COM-visible and becomes the browser's ObjectForScripting on load. Most calls are
 * passed on to the owning mainForm, so setForm must run before page script calls them. File
 * contents go to the page in two steps: getfilebase64 reports the path and size, then
 * getfilebase64jixu reads the file on a worker thread.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;   
using Microsoft.Win32;

namespace oaclient
{
    [ComVisible(true)]
    public partial class windowForm : Form
    {
        private delegate void myinvokefile(string msg, long filesize, string filepath);
        private mainForm mForm;
        string filepath;
        string errormsg;
        long filesize;
        /// <summary>
        /// 50 × 1024 × 1024 bytes (50 MiB). setMaxsize replaces it.
        /// </summary>
        long maxsize = 52428800;
        public windowForm()
        {
            InitializeComponent();
        }
        public void setCont(string title, string url)
        {
            this.Text = title;
            webBrowser.Navigate(url);

        }
        private void windowForm_Load(object sender, EventArgs e)
        {
            // The offset is from -99 to 98 and is added to both Left and Top, shifting the centred
            // window diagonally.
            Random random = new Random();
            int offset = random.Next(-99, 99);
            webBrowser.ObjectForScripting = this;
            Rectangle rect = SystemInformation.VirtualScreen;
            this.Left = (rect.Width - this.Width) / 2 + offset;
            this.Top = (rect.Height - this.Height) / 2 + offset;
        }
        public void runscript(String act, String can, String can1,String can2)
        {
            Object[] args = new Object[3] { can, can1,can2 };
            try
            {
                webBrowser.Document.InvokeScript(act, args);
            }catch(Exception ex){

                // Failures are kept in errormsg instead of being thrown to the calling script.
                errormsg = ex.Message;

            }
        }
        private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // The loading picture covers the browser until the first document completes.
            pictureLoad.Visible = false;
            this.Text = webBrowser.Document.Title;
        }
        //------- Mform
        public void setForm(mainForm form)
        {
            mForm = form;
        }
        public void connectreceive(string str1)
        {
            runscript("connectreceive", str1, "","");
        }
        public void setMaxsize(long size)
        {
            maxsize = size;
        }
        public bool connectsend(string msg)
        {
            return mForm.connectsend(msg);
        }
        public void addhistory(string name, string namdid, string type, string lastdt) {
            mForm.addhistory(name, namdid, type, lastdt);
        }
        public void cropScreen()
        {
            mForm.cropScreen();
        }
        /// <summary>
        /// The clipboard image is saved as a JPEG to one fixed temp file, replaced on each call.
        /// With no image, an empty string and size 0 are still reported.
        /// </summary>
        public void getClipoption() {
            string imgpath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "REIM_VENDOR.jpg");
            string base64 = "";
            filesize = 0;
            if (System.Windows.Forms.Clipboard.ContainsImage())
            {
                Image image = Clipboard.GetImage();
                image.Save(imgpath, System.Drawing.Imaging.ImageFormat.Jpeg);
                image.Dispose();
                base64 = webim.getfilebase64(imgpath);
                filesize = webim.getfilesize(imgpath);
            }
            this.runscript("connectreadfileback", base64, filesize + "",imgpath);
        }
        public void openerrunscript(string funs, string can1, string can2)
        {
            mForm.runscript(funs, can1, can2);
        }
        public void getfilebase64(string path)
        {
            if (!webim.selectfiles.Contains(path))
                path = "";
            // Stored for getfilebase64jixu, which reads them later on its worker thread.
            filepath = path;
            filesize = webim.getfilesize(filepath);
            runscript("connectreadfileinit", path, filesize+"","");
        }
        public void getfilebase64jixu()
        {
            Thread readthread = new Thread(readfilebase64);
            readthread.Start();
        }
        private void readfilebase64()
        {
            // Copied to locals before the read, so this read keeps the path and size it started
            // with.
            string path = filepath;
            long size = filesize;
            this.BeginInvoke(new myinvokefile(readfileback), webim.getfilebase64(path), size, path);
        }
        private void readfileback(string msg, long filesize, string filepath)
        {
            this.runscript("connectreadfileback", msg,filesize+"",filepath);
            // Runs after the possibly large base64 string has been handed to the page.
            GC.Collect();
        }
        public void formclose()
        {
            Close();
        }
        /// <summary>
        /// Sizes at or below 250 wide or 150 high keep the current dimension. For example, 0,0
        /// keeps the designer size.
        /// </summary>
        public void setWindowWh(int w, int h) {
            if (w > 250)
                this.Width = w;
            if (h > 150)
                this.Height = h;
        }
        public void open(string title, string num, string url, int w, int h)
        {
            mForm.open(title,num, url, w, h);
        }
        /// <summary>
        /// "image" or "doc" narrows the filter; any other type offers all files plus both groups.
        /// Adding the file to selectfiles is what lets getfilebase64 accept it afterwards.
        /// </summary>
        public void selectfile(string type) {
            string filetypes="图片文件|*.jpg;*.gif;*.bmp;*.png;*.jpeg";
            string filedoc = "文档文件|*.doc;*.docx;*.xls;*.xlsx;*.ppt;*.pdf;*.pptx";
            string filestr = "所有文件|*.*|" + filetypes + "|" + filedoc;
            if(type=="image")
                filestr=filetypes;
            if(type=="doc")
                filestr = filedoc;
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Multiselect = false;
            openFileDialog1.Title = "请选择文件...";
            openFileDialog1.Filter = filestr;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string file = openFileDialog1.FileName;
                webim.selectfiles.Add(file);
                getfilebase64(file);
            }
        }
    }
}
