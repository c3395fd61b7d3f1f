/*
 * Shows a caller's page in an embedded browser. On load, the title shows the mobile number, and
 * the browser opens telview.aspx under Httphost with KehuId and the URL-encoded mobile. All three
 * properties must be set before the form is shown.
 */
using System;
using System.Windows.Forms;
using ClientDLL.dormeren.lanremex.com;

namespace ClientSoft.dormeren.lanremex.com
{
    public partial class TelViewForm : Form
    {
        public int KehuId { get; set; }
        public string Mobile { get; set; }
        public string Httphost { get; set; }

        public TelViewForm()
        {
            InitializeComponent();
        }

        private void TelViewForm_Load(object sender, EventArgs e)
        {
            this.Text = "来电：" + Mobile;
            webBrowser.Navigate(Httphost + "/telview.aspx?kehuid=" + KehuId + "&mobile=" + Utils.UrlEncode(Mobile));
        }
    }
}
