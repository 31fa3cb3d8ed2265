namespace oaclient
{
    partial class mainForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mainForm));
            this.loginbtn = new System.Windows.Forms.Button();
            this.user = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pass = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.autologin = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cogbtn = new System.Windows.Forms.Button();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.msgtip = new System.Windows.Forms.Label();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.banquanla = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // loginbtn
            // 
            this.loginbtn.Location = new System.Drawing.Point(20, 136);
            this.loginbtn.Name = "loginbtn";
            this.loginbtn.Size = new System.Drawing.Size(74, 23);
            this.loginbtn.TabIndex = 0;
            this.loginbtn.Text = "登录";
            this.loginbtn.UseVisualStyleBackColor = true;
            this.loginbtn.Click += new System.EventHandler(this.loginbtn_Click);
            // 
            // user
            // 
            this.user.Location = new System.Drawing.Point(58, 31);
            this.user.Name = "user";
            this.user.Size = new System.Drawing.Size(112, 21);
            this.user.TabIndex = 2;
            this.user.KeyUp += new System.Windows.Forms.KeyEventHandler(this.user_keyup);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "用户名";
            // 
            // pass
            // 
            this.pass.Location = new System.Drawing.Point(58, 68);
            this.pass.Name = "pass";
            this.pass.Size = new System.Drawing.Size(112, 21);
            this.pass.TabIndex = 4;
            this.pass.KeyUp += new System.Windows.Forms.KeyEventHandler(this.pass_Keyup);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 72);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "密码";
            // 
            // autologin
            // 
            this.autologin.AutoSize = true;
            this.autologin.Location = new System.Drawing.Point(45, 107);
            this.autologin.Name = "autologin";
            this.autologin.Size = new System.Drawing.Size(108, 16);
            this.autologin.TabIndex = 6;
            this.autologin.Text = "记住用户名密码";
            this.autologin.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cogbtn);
            this.groupBox1.Controls.Add(this.pass);
            this.groupBox1.Controls.Add(this.autologin);
            this.groupBox1.Controls.Add(this.loginbtn);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.user);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(29, 135);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 175);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "登录";
            // 
            // cogbtn
            // 
            this.cogbtn.Location = new System.Drawing.Point(119, 136);
            this.cogbtn.Name = "cogbtn";
            this.cogbtn.Size = new System.Drawing.Size(50, 23);
            this.cogbtn.TabIndex = 7;
            this.cogbtn.Text = "设置";
            this.cogbtn.UseVisualStyleBackColor = true;
            this.cogbtn.Click += new System.EventHandler(this.cogbtn_Click);
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.Location = new System.Drawing.Point(0, 0);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.ScrollBarsEnabled = false;
            this.webBrowser.Size = new System.Drawing.Size(254, 522);
            this.webBrowser.TabIndex = 9;
            this.webBrowser.Visible = false;
            this.webBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser_DocumentCompleted);
            // 
            // msgtip
            // 
            this.msgtip.AutoSize = true;
            this.msgtip.ForeColor = System.Drawing.Color.Red;
            this.msgtip.Location = new System.Drawing.Point(33, 322);
            this.msgtip.Name = "msgtip";
            this.msgtip.Size = new System.Drawing.Size(29, 12);
            this.msgtip.TabIndex = 7;
            this.msgtip.Text = "提示";
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "REIM即时通信";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // 
            // banquanla
            // 
            this.banquanla.AutoSize = true;
            this.banquanla.Font = new System.Drawing.Font("宋体", 9F);
            this.banquanla.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.banquanla.Location = new System.Drawing.Point(9, 502);
            this.banquanla.Name = "banquanla";
            this.banquanla.Size = new System.Drawing.Size(59, 12);
            this.banquanla.TabIndex = 11;
            this.banquanla.Text = "@VENDOR技术";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // mainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(254, 522);
            this.Controls.Add(this.banquanla);
            this.Controls.Add(this.msgtip);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.webBrowser);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(240, 500);
            this.Name = "mainForm";
            this.ShowInTaskbar = false;
            this.Text = "REIM即时通信";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.mainForm_FormClosing);
            this.Load += new System.EventHandler(this.mainForm_Load);
            this.Resize += new System.EventHandler(this.mainForm_Resize);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button loginbtn;
        private System.Windows.Forms.TextBox user;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox pass;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox autologin;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.WebBrowser webBrowser;
        private System.Windows.Forms.Label msgtip;
        private System.Windows.Forms.Button cogbtn;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.Label banquanla;
        private System.Windows.Forms.Timer timer1;
    }
}
