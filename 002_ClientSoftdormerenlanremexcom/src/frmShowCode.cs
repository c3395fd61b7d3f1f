/*
 * Shows a title and a block of text in a dialog: the caller creates the form and passes both
 * strings to ShowText, and the close button closes it.
 */
using System;
using System.Windows.Forms;

namespace ClientSoft.dormeren.lanremex.com
{
    public partial class frmShowCode : Form
    {
        public frmShowCode()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 显示标题和代码
        /// </summary>
        public void ShowText(string title, string code)
        {
            this.Text = title;
            this.txtCode.Text = code;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
