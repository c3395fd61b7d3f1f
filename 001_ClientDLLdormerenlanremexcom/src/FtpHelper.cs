/*
 * Uploads local files to an FTP server through FtpWebRequest, with every request built by
 * CreateRequest from the stored server, port, credentials and timeout. Connect checks the login by
 * asking for the working directory, retrying up to the configured count. An upload runs in a fixed
 * order: OpenUpload opens the local file and the request stream, and DoUpload is called
 * repeatedly, one 64 KB block per call, until it returns 0. Disconnect then closes whatever is
 * still open. Failures are reported through errormessage, which Answer fills with the server's
 * reply text when there is one.
 */
using System;
using System.IO;
using System.Net;

namespace ClientDLL.dormeren.lanremex.com
{
    /// <summary>
    /// FTP 上传（录音文件上传到服务器）
    /// </summary>
    public class FtpHelper
    {
        /// <summary>
        /// Bytes sent per DoUpload call; a 200,000-byte file takes four calls, returning 134,464,
        /// 68,928, 3,392 and then 0.
        /// </summary>
        private const int BlockSize = 64 * 1024;

        private readonly string server;
        private readonly int port;
        private readonly NetworkCredential credential;
        private readonly int retries;
        private readonly int timeoutSeconds;

        /// <summary>
        /// State shared by OpenUpload, DoUpload and Disconnect, so one instance carries one upload
        /// at a time.
        /// </summary>
        private FileStream localStream;
        private Stream uploadStream;
        private FtpWebRequest uploadRequest;

        /// <summary>
        /// 出错信息（服务器的回答；服务器没有回答时是异常的信息）
        /// </summary>
        public string errormessage;

        public FtpHelper(string server, int port, string user, string password, int retries, int timeoutSeconds)
        {
            this.server = server;
            this.port = port;
            this.credential = new NetworkCredential(user, password);
            this.retries = retries;
            this.timeoutSeconds = timeoutSeconds;
        }

        private FtpWebRequest CreateRequest(string path, string method)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create("ftp://" + server + ":" + port + "/" + path);
            request.Method = method;
            request.Credentials = credential;
            // Seconds are turned into milliseconds for both the response timeout and the stream
            // read/write timeout.
            request.Timeout = timeoutSeconds * 1000;
            request.ReadWriteTimeout = timeoutSeconds * 1000;
            // Each request uses its own connection, which is not kept open afterwards.
            request.KeepAlive = false;
            request.UseBinary = true;
            return request;
        }

        private static string Answer(Exception ex)
        {
            WebException wex = ex as WebException;
            // The server's reply text is preferred; an exception that carries no FTP response
            // falls back to its own message.
            FtpWebResponse response = wex != null ? wex.Response as FtpWebResponse : null;
            if (response != null && !string.IsNullOrEmpty(response.StatusDescription))
            {
                return response.StatusDescription.Trim();
            }
            return ex.Message;
        }

        /// <summary>
        /// 登录服务器
        /// </summary>
        public bool Connect()
        {
            // At least one attempt is made even when retries is 0 or negative.
            for (int i = 0; i < Math.Max(retries, 1); i++)
            {
                try
                {
                    using (CreateRequest(string.Empty, WebRequestMethods.Ftp.PrintWorkingDirectory).GetResponse())
                    {
                        errormessage = string.Empty;
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    // Only the last failed attempt's message remains after the loop.
                    errormessage = Answer(ex);
                }
            }
            return false;
        }

        /// <summary>
        /// 建立目录，已存在也可以
        /// </summary>
        public void MakeDir(string dir)
        {
            try
            {
                // Errors are recorded but not thrown, so a server refusal, including one for a
                // directory that already exists, only sets errormessage.
                using (CreateRequest(dir, WebRequestMethods.Ftp.MakeDirectory).GetResponse())
                {
                }
            }
            catch (Exception ex)
            {
                errormessage = Answer(ex);
            }
        }

        /// <summary>
        /// 打开本地文件并开始上传到 remoteFile；resume 时从服务器上文件的大小处续传
        /// </summary>
        public bool OpenUpload(string localFile, string remoteFile, bool resume)
        {
            try
            {
                localStream = new FileStream(localFile, FileMode.Open, FileAccess.Read);
                string method = WebRequestMethods.Ftp.UploadFile;
                if (resume)
                {
                    // SIZE on the remote file tells how many bytes are already there; the local
                    // stream skips that many and switches to APPE, so with 131,072 of 200,000
                    // bytes on the server the first block starts at offset 131,072. If the size
                    // query fails with a WebException, the whole file is sent with STOR from
                    // offset 0.
                    try
                    {
                        using (FtpWebResponse size = (FtpWebResponse)CreateRequest(remoteFile, WebRequestMethods.Ftp.GetFileSize).GetResponse())
                        {
                            localStream.Seek(size.ContentLength, SeekOrigin.Begin);
                            method = WebRequestMethods.Ftp.AppendFile;
                        }
                    }
                    catch (WebException)
                    {
                    }
                }
                uploadRequest = CreateRequest(remoteFile, method);
                // Getting the request stream opens the data transfer; the server's final reply is
                // read only in DoUpload after the last block.
                uploadStream = uploadRequest.GetRequestStream();
                return true;
            }
            catch (Exception ex)
            {
                errormessage = Answer(ex);
                // Closes the local file if it was already opened, so a failed open does not keep
                // it held until the next upload.
                Disconnect();
                return false;
            }
        }

        /// <summary>
        /// 上传下一块，返回剩余的字节数；为 0 时文件已完整上传
        /// </summary>
        public long DoUpload()
        {
            byte[] buffer = new byte[BlockSize];
            // The last block may be shorter than the buffer; only the bytes actually read are
            // written.
            int read = localStream.Read(buffer, 0, buffer.Length);
            uploadStream.Write(buffer, 0, read);
            // Remaining bytes are measured from the local position, which already includes any
            // resume offset set in OpenUpload.
            long left = localStream.Length - localStream.Position;
            if (left == 0)
            {
                uploadStream.Close();
                uploadStream = null;
                // Closing the stream ends the transfer, and GetResponse then waits for the
                // server's completion reply and throws on an FTP error. The local file stays open,
                // so Disconnect must still be called.
                using (uploadRequest.GetResponse())
                {
                }
                uploadRequest = null;
            }
            return left;
        }

        /// <summary>
        /// 断开
        /// </summary>
        public void Disconnect()
        {
            // Each resource is closed only if it is still open, so Disconnect can follow a
            // finished upload, an abandoned one or a failed OpenUpload.
            if (uploadStream != null)
            {
                uploadStream.Close();
                uploadStream = null;
            }
            if (localStream != null)
            {
                localStream.Close();
                localStream = null;
            }
            uploadRequest = null;
        }
    }
}
