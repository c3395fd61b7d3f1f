/*
 * Downloads one file with a WebClient while showing progress. The download starts when the form is
 * first shown, and progress events move the bar. The completion event sets DialogResult, which
 * closes a modal dialog: OK on success, and Cancel after an error or a user cancel. In the Cancel
 * case the partial local file is deleted.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Windows.Forms;
using ClientDLL.dormeren.lanremex.com;

namespace ClientSoft.dormeren.lanremex.com
{
    public partial class frmDownload : Form
    {
        private readonly DownloadFileInfo downloadFileInfo;
        private readonly WebClient client = new WebClient();

        public frmDownload(DownloadFileInfo info, string message)
        {
            InitializeComponent();
            this.downloadFileInfo = info;
            this.lblMessage.Text = message;
            client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(client_DownloadProgressChanged);
            client.DownloadFileCompleted += new AsyncCompletedEventHandler(client_DownloadFileCompleted);
        }

        private void frmDownload_Shown(object sender, EventArgs e)
        {
            client.DownloadFileAsync(downloadFileInfo.DownloadUri, downloadFileInfo.LocalFileName);
        }

        private void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // Clamped to 0–100 because assigning a value outside the bar's range throws.
            progressBar.Value = Math.Max(0, Math.Min(100, e.ProgressPercentage));
        }

        private void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error == null && !e.Cancelled)
            {
                progressBar.Value = 100;
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                if (e.Error != null)
                {
                    Utils.LogException(e.Error, "frmDownload " + downloadFileInfo.DownloadUri);
                }
                // Any partial file is removed so a failed or cancelled download leaves nothing
                // behind under LocalFileName.
                Utils.DeleteFile(downloadFileInfo.LocalFileName);
                this.DialogResult = DialogResult.Cancel;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // While a download runs, the button only requests cancellation; the completion handler
            // then sees Cancelled and closes the form with Cancel.
            if (client.IsBusy)
            {
                client.CancelAsync();
            }
            else
            {
                // When no download is running, the dialog is closed directly.
                this.DialogResult = DialogResult.Cancel;
            }
        }
    }
}
