/*
 * Lists saved call recordings and plays the selected one. LoadRecordings walks each date folder
 * under 录音 beside the program, newest first. For each day it reads _通话记录.txt into a map from file
 * name to duration. It then adds one row for each .wav whose name matches the recording pattern,
 * with the full path stored in the item's Tag. A double-click on a row and the play button both
 * call btnPlay_Click, which plays that path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Media;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ClientDLL.dormeren.lanremex.com;

namespace ClientSoft.dormeren.lanremex.com
{
    public partial class frmKehubao : Form
    {
        public frmKehubao()
        {
            InitializeComponent();
        }

        private void frmKehubao_Load(object sender, EventArgs e)
        {
            LoadRecordings();
        }

        /// <summary>
        /// 列出 录音\yyyyMMdd 下的录音，新的日期在前；时长取自当天的 _通话记录.txt
        /// </summary>
        private void LoadRecordings()
        {
            listRecordings.Items.Clear();
            string path = Path.Combine(Application.StartupPath, "录音");
            if (!Directory.Exists(path))
            {
                return;
            }
            // Folder names are compared as text, so yyyyMMdd names sort chronologically, and
            // reversing them puts the latest day first.
            string[] days = Directory.GetDirectories(path);
            Array.Sort(days);
            Array.Reverse(days);
            foreach (string day in days)
            {
                Dictionary<string, string> lengths = new Dictionary<string, string>();
                string log = Path.Combine(day, "_通话记录.txt");
                if (File.Exists(log))
                {
                    foreach (string line in File.ReadAllLines(log))
                    {
                        // Each log line is a file name, a tab and a duration. Extra columns are
                        // ignored, lines without a tab are skipped, and a repeated name keeps the
                        // last duration.
                        string[] parts = line.Split('\t');
                        if (parts.Length >= 2)
                        {
                            lengths[parts[0].Trim()] = parts[1].Trim();
                        }
                    }
                }
                string[] files = Directory.GetFiles(day, "*.wav");
                Array.Sort(files);
                // Names are compared as text and reversed, so within a day later start times are
                // listed first.
                Array.Reverse(files);
                foreach (string file in files)
                {
                    //如：10'23'15'0_in_13800138000.wav
                    string name = Path.GetFileName(file);
                    // For 10'23'15'0_in_13800138000 the groups are 10, 23, 15, 0, in and
                    // 13800138000, giving time 10:23:15, channel 0, 呼入 and that number. A name
                    // ending in _out matches with an empty number, and a non-matching name is
                    // skipped.
                    Match m = Regex.Match(Path.GetFileNameWithoutExtension(file), @"^(\d+)'(\d+)'(\d+)'(\d+)_(in|out)_?(.*)$");
                    if (!m.Success)
                    {
                        continue;
                    }
                    string length;
                    // A recording missing from the day's log shows an empty duration.
                    lengths.TryGetValue(name, out length);
                    ListViewItem item = new ListViewItem(new string[] {
                        Path.GetFileName(day),
                        m.Groups[1].Value + ":" + m.Groups[2].Value + ":" + m.Groups[3].Value,
                        m.Groups[4].Value,
                        m.Groups[5].Value == "in" ? "呼入" : "呼出",
                        m.Groups[6].Value,
                        length ?? string.Empty });
                    // btnPlay_Click plays the full path stored here.
                    item.Tag = file;
                    listRecordings.Items.Add(item);
                }
            }
        }

        private void btnPlay_Click(object sender, EventArgs e)
        {
            if (listRecordings.SelectedItems.Count == 0)
            {
                return;
            }
            try
            {
                // Play starts asynchronous playback; an error such as a missing or non-wave file
                // is logged and not shown to the user.
                new SoundPlayer((string)listRecordings.SelectedItems[0].Tag).Play();
            }
            catch (Exception ex)
            {
                Utils.LogException(ex, "frmKehubao.btnPlay_Click");
            }
        }
    }
}
