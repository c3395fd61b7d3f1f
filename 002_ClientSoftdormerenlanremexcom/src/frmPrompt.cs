/*
 * Shows where a downloaded file was saved, expanding the given path against the current directory
 * into an absolute one, and closes on OK.
 */
using System;
using System.Windows.Forms;

namespace ClientSoft.dormeren.lanremex.com
{
    public partial class frmPrompt : Form
    {
        public frmPrompt(string savedFile)
        {
            InitializeComponent();
            this.txtFile.Text = System.IO.Path.GetFullPath(savedFile);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
