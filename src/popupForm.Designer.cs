namespace oaclient
{
    partial class popupForm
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
            this.msgla = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // msgla
            // 
            this.msgla.Cursor = System.Windows.Forms.Cursors.Hand;
            this.msgla.Dock = System.Windows.Forms.DockStyle.Fill;
            this.msgla.Location = new System.Drawing.Point(0, 0);
            this.msgla.Name = "msgla";
            this.msgla.Padding = new System.Windows.Forms.Padding(10);
            this.msgla.Size = new System.Drawing.Size(250, 110);
            this.msgla.TabIndex = 0;
            this.msgla.Click += new System.EventHandler(this.msgla_Click);
            // 
            // popupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(250, 110);
            this.Controls.Add(this.msgla);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "popupForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "popupForm";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.popupForm_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label msgla;
    }
}
