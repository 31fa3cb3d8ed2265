/*
 * An always-on-top notice placed at the bottom-right of the primary screen's working area. The
 * owner supplies its text, a url and itself. A click either opens the url through the owner and
 * closes the popup, or, when there is no url, calls popupback.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace oaclient
{
    public partial class popupForm : Form
    {
        private mainForm mForm;
        string url = "";
        public popupForm()
        {
            InitializeComponent();
        }
        private void popupForm_Load(object sender, EventArgs e)
        {
            Rectangle rect = Screen.PrimaryScreen.WorkingArea;
            // The form's own Width and Height are used, so its right and bottom edges meet the
            // working area's edges.
            this.Left = rect.Right - this.Width;
            this.Top = rect.Bottom - this.Height;
        }
        public void setTitle(string title, string msg, string url)
        {
            this.Text = title;
            msgla.Text = msg;
            this.url = url;
        }
        public void setForm(mainForm form)
        {
            mForm = form;
        }
        /// <summary>
        /// setForm must have been called before a click, or mForm is null.
        /// </summary>
        private void msgla_Click(object sender, EventArgs e)
        {
            if (url != "")
            {
                mForm.connectopenurl(url);
                mForm.closepopup();
            }
            else
            {
                mForm.popupback();
            }
        }
    }
}
