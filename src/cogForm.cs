/*
 * A settings dialog: setPath binds it to a store and fills url, ip and port from it, and OK writes
 * all three back.
 */
using System;
using System.Windows.Forms;

namespace oaclient
{
    public partial class cogForm : Form
    {
        access mdb;
        public cogForm()
        {
            InitializeComponent();
        }
        public void setPath(string path)
        {
            mdb = new access(path);
            url.Text = mdb.get("url");
            ip.Text = mdb.get("ip");
            port.Text = mdb.get("port");
        }
        private void okbtn_Click(object sender, EventArgs e)
        {
            int portnum;
            // An empty port passes. Other text must parse as an int, or the tip shows and the
            // dialog stays open with nothing saved.
            if (port.Text != "" && !int.TryParse(port.Text, out portnum))
            {
                msgtip.Text = "端口必须是数字";
                return;
            }
            mdb.set("url", url.Text);
            mdb.set("ip", ip.Text);
            mdb.set("port", port.Text);
            this.DialogResult = DialogResult.OK;
        }
    }
}
