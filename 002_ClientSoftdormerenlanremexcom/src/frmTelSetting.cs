/*
 * Edits the telephone settings held by ClientConfig. The constructor copies the loaded values into
 * the controls. Save trims the text, stores all four values through SetAppSettingsValue and
 * returns OK. Cancel returns Cancel without writing anything.
 */
using System;
using System.Windows.Forms;
using ClientDLL.dormeren.lanremex.com;

namespace ClientSoft.dormeren.lanremex.com
{
    public partial class frmTelSetting : Form
    {
        private readonly ClientConfig config;

        public frmTelSetting()
        {
            InitializeComponent();
            // When GetConfig yields null, a new ClientConfig is used instead, so the form still
            // opens.
            config = ClientConfig.GetConfig() ?? new ClientConfig();
            txtDiallingCode.Text = config.DiallingCode;
            txtDiallingIP.Text = config.DiallingIP;
            txtDiallingPrefix.Text = config.DiallingPrefix;
            // Clamps the stored days into the control's range of 0 to 3650, because setting
            // NumericUpDown.Value outside Minimum..Maximum throws. For example, 5000 becomes 3650
            // and -1 becomes 0.
            numRecordingSaveDays.Value = Math.Max(numRecordingSaveDays.Minimum, Math.Min(numRecordingSaveDays.Maximum, config.RecordingSaveDays));
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            config.DiallingCode = txtDiallingCode.Text.Trim();
            config.DiallingIP = txtDiallingIP.Text.Trim();
            config.DiallingPrefix = txtDiallingPrefix.Text.Trim();
            config.RecordingSaveDays = (int)numRecordingSaveDays.Value;
            ClientConfig.SetAppSettingsValue("DiallingCode", config.DiallingCode);
            ClientConfig.SetAppSettingsValue("DiallingIP", config.DiallingIP);
            ClientConfig.SetAppSettingsValue("DiallingPrefix", config.DiallingPrefix);
            ClientConfig.SetAppSettingsValue("RecordingSaveDays", config.RecordingSaveDays.ToString());
            // Setting DialogResult on a modal form closes it.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
