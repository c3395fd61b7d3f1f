/*
 * Immutable pair of a download address and the local file name it is saved to; frmDownload uses
 * both to start the download and to delete the file on failure.
 */
using System;

namespace ClientDLL.dormeren.lanremex.com
{
    /// <summary>
    /// 下载信息：下载地址和保存的本地文件
    /// </summary>
    public class DownloadFileInfo
    {
        public Uri DownloadUri { get; private set; }
        public string LocalFileName { get; private set; }

        public DownloadFileInfo(Uri downloadUri, string localFileName)
        {
            DownloadUri = downloadUri;
            LocalFileName = localFileName;
        }
    }
}
