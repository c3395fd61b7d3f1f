/*
 * Checks FtpHelper against a local FTP server that Server.Ftp starts on a free port, with a
 * temporary folder as its root. The test connects, makes a day folder twice, reconnects, and
 * uploads a 200000-byte random file by calling DoUpload until it reports nothing left. It then
 * compares the bytes that arrived under the root. After the server is disposed, it checks that a
 * wrong password fails with a 530 reply and that a port with no server fails with an errormessage.
 */
using System;
using System.IO;
using ClientDLL.dormeren.lanremex.com;
using NUnit.Framework;

namespace ClientSoft.Tests
{
    // 作业 L10：录音文件按 MainForm.UploadToServerByFTP 的步骤上传到 FTP 服务器
    [TestFixture]
    public class FtpTests
    {
        [Test]
        public void L10_RecordingArrivesByteForByte()
        {
            string root = Path.Combine(Path.GetTempPath(), "ftp-" + Guid.NewGuid().ToString("N"));
            // The source file sits in its own dated temp folder, outside root, so the final
            // comparison reads only what the server wrote; the name keeps the apostrophes and
            // number of a real recording name.
            string local = Path.Combine(Path.GetTempPath(), "20261213", "10'23'15'0_in_13800138000.wav");
            Directory.CreateDirectory(root);
            Directory.CreateDirectory(Path.GetDirectoryName(local));
            byte[] data = new byte[200000];
            // Seed 1 gives the same bytes on every run, and 200000 bytes must take more than one
            // DoUpload call, as checked below.
            new Random(1).NextBytes(data);
            File.WriteAllBytes(local, data);
            int port = Server.FreePort();
            using (Server.Ftp(root, port))
            {
                FtpHelper ftp = new FtpHelper("127.0.0.1", port, "<FTP_USER>", "<FTP_PASSWORD>", 2, 30);
                Assert.That(ftp.Connect(), Is.True, ftp.errormessage);
                ftp.MakeDir("20261213");
                // The second MakeDir targets a folder that already exists; its result is not
                // checked, but the upload into that folder must still succeed.
                ftp.MakeDir("20261213");
                ftp.Disconnect();
                // Connecting again after Disconnect must work on the same helper, since the upload
                // uses this second session.
                Assert.That(ftp.Connect(), Is.True);
                Assert.That(ftp.OpenUpload(local, "20261213/10'23'15'0_in_13800138000.wav", false), Is.True, ftp.errormessage);
                long left;
                int blocks = 0;
                do
                {
                    // DoUpload returns what is still left to send, so the loop ends on the first
                    // call that returns zero or less.
                    left = ftp.DoUpload();
                    blocks++;
                } while (left > 0);
                ftp.Disconnect();
                // More than one call proves the file went up in several blocks rather than in one
                // piece.
                Assert.That(blocks, Is.GreaterThan(1));
                Assert.That(File.ReadAllBytes(Path.Combine(root, "20261213", "10'23'15'0_in_13800138000.wav")), Is.EqualTo(data));

                // Same server and user, wrong password only, so the failure can come from the
                // login alone.
                FtpHelper wrong = new FtpHelper("127.0.0.1", port, "<FTP_USER>", "wrong", 2, 30);
                Assert.That(wrong.Connect(), Is.False);
                // 530 is the FTP reply code for a login that was not accepted; errormessage starts
                // with the server's reply.
                Assert.That(wrong.errormessage, Does.StartWith("530"));
            }

            // 没有 FTP 服务器应答
            FtpHelper none = new FtpHelper("127.0.0.1", Server.FreePort(), "<FTP_USER>", "<FTP_PASSWORD>", 2, 30);
            Assert.That(none.Connect(), Is.False);
            Assert.That(none.errormessage, Is.Not.Empty);
        }
    }
}
