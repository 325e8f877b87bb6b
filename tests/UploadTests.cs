/*
 * Tests an FTP client and an uploader against a running server fixture, checking each result by
 * reading the fixture's home folder on disk, which the server exposes as its root. Upload turns
 * name/content pairs into in-memory files and clears the shared progress log. It then runs the
 * uploader with a callback that logs every (task, progress) report and asks it to stop once a
 * chosen task reaches a threshold. ProgressOf and Listing read the log and the folder back
 * afterwards. The fixture is shared by every test in the class, so each test works in its own
 * subfolder made by Site.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using DalmeTia.KennelKeeper.Upload;
using Xunit;
using FileInfo = DalmeTia.KennelKeeper.Upload.FileInfo;

namespace DalmeTia.KennelKeeper.Tests
{
    public class UploadTests : IClassFixture<FtpServerFixture>
    {
        private readonly FtpServerFixture _server;
        /// <summary>
        /// Rewritten by each Upload call, so a test reads it only after the run whose progress it
        /// checks.
        /// </summary>
        private readonly List<KeyValuePair<UploadTask, double>> _progress = new List<KeyValuePair<UploadTask, double>>();

        public UploadTests(FtpServerFixture server)
        {
            _server = server;
        }

        private string Site(string name)
        {
            // The folder the server shows as "/name/". Creating it first gives Upload an existing
            // target, and distinct names keep tests on the shared fixture out of each other's
            // files.
            string folder = Path.Combine(_server.Home, name);
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Uploads name/content pairs to /root/, recording progress and stopping at cancelAt once
        /// its progress reaches cancelFrom.
        /// </summary>
        private void Upload(string root, string password, UploadTask? cancelAt, double cancelFrom, params string[] namesAndContents)
        {
            List<FileInfo> files = new List<FileInfo>();
            // Arguments alternate name and content. An odd count makes namesAndContents[i + 1]
            // throw on the last name.
            for (int i = 0; i < namesAndContents.Length; i += 2)
            {
                files.Add(new FileInfo(namesAndContents[i], new MemoryStream(Encoding.UTF8.GetBytes(namesAndContents[i + 1]))));
            }
            _progress.Clear();
            new Uploader().Upload(files, _server.Server, FtpServerFixture.UserName, password, "/" + root + "/", true, false,
                delegate(UploadTask task, double progress)
                {
                    _progress.Add(new KeyValuePair<UploadTask, double>(task, progress));
                    // Returning false asks the uploader to stop. With cancelFrom 0 the first
                    // report of cancelAt stops it, with 0.5 it stops once that task reaches half
                    // way, and a null cancelAt never matches, so the run completes.
                    return task != cancelAt || progress < cancelFrom;
                });
        }

        private static string[] Listing(string folder)
        {
            // Ordinal order puts "~~~" names last, because '~' (0x7E) sorts after every lowercase
            // letter.
            return Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(name => name, StringComparer.Ordinal).ToArray();
        }

        private static byte[] Md5(string content)
        {
            using (MD5 md5 = MD5.Create())
            {
                // Hashes the UTF-8 bytes, the same encoding Upload sends, so the result compares
                // byte for byte with a stored .hash file.
                return md5.ComputeHash(Encoding.UTF8.GetBytes(content));
            }
        }

        private double[] ProgressOf(UploadTask task)
        {
            return _progress.Where(entry => entry.Key == task).Select(entry => entry.Value).ToArray();
        }

        [Fact]
        public void FtpClientTransfersListsRenamesAndDeletes()
        {
            FtpClient client = new FtpClient(_server.Server, new NetworkCredential(FtpServerFixture.UserName, FtpServerFixture.Password), true, false);
            // 3000 bytes whose values wrap every 256, so a shifted or dropped chunk shows up as a
            // mismatch.
            byte[] data = Enumerable.Range(0, 3000).Select(i => (byte)i).ToArray();
            List<int> written = new List<int>();
            client.MakeDirectory("/client");
            client.UploadFile(new MemoryStream(data), "/client/a.bin", true, delegate(int bytes) { written.Add(bytes); return true; });
            // The callback gets the running byte total after each chunk, so 3000 bytes in
            // 1024-byte chunks reports 1024, 2048, then 3000.
            Assert.Equal(new int[] { 1024, 2048, 3000 }, written);
            Assert.Equal(data, File.ReadAllBytes(Path.Combine(_server.Home, "client/a.bin")));

            client.Rename("/client/a.bin", "/client/b.bin");
            Assert.Equal("b.bin", client.ListDirectory("/client/").Trim());
            MemoryStream downloaded = new MemoryStream();
            client.DownloadFile("/client/b.bin", downloaded, true, null);
            Assert.Equal(data, downloaded.ToArray());

            client.DeleteFile("/client/b.bin");
            // A deleted file makes DownloadFile throw, with the reply mapped to the
            // file-unavailable type.
            FtpException missing = Assert.Throws<FtpException>(() => client.DownloadFile("/client/b.bin", new MemoryStream(), true, null));
            Assert.Equal(FtpExceptionType.ActionNotTakenFileUnavailable, missing.Type);
            client.RemoveDirectory("/client");
            Assert.False(Directory.Exists(Path.Combine(_server.Home, "client")));
        }

        [Fact]
        public void UploaderPublishesFilesWithTheirHashesAndLeavesUnrelatedFiles()
        {
            string site = Site("first");
            File.WriteAllText(Path.Combine(site, "keep.txt"), "not ours");
            Upload("first", FtpServerFixture.Password, null, 0, "index.html", "<html><body>Kennel</body></html>", "dogs.html", "Rex, Bella", "logo.png", "PNG");

            // Each uploaded file gets a companion .hash file, and keep.txt, which was not in the
            // upload, stays.
            Assert.Equal(new string[] { "dogs.html", "dogs.html.hash", "index.html", "index.html.hash", "keep.txt", "logo.png", "logo.png.hash" }, Listing(site));
            Assert.Equal("Rex, Bella", File.ReadAllText(Path.Combine(site, "dogs.html")));
            Assert.Equal(Md5("Rex, Bella"), File.ReadAllBytes(Path.Combine(site, "dogs.html.hash")));

            // Progress only moves forward and each file is renamed in two half-steps.
            double[] uploadProgress = ProgressOf(UploadTask.UploadFiles);
            for (int i = 1; i < uploadProgress.Length; i++)
            {
                Assert.True(uploadProgress[i] >= uploadProgress[i - 1], string.Join(" ", uploadProgress));
            }
            Assert.Equal(1.0, uploadProgress.Last(), 6);
            // Three files at two renames each give six equal steps of 1/6 after the opening 0.
            Assert.Equal(new double[] { 0, 1 / 6.0, 2 / 6.0, 3 / 6.0, 4 / 6.0, 5 / 6.0, 1 }, ProgressOf(UploadTask.CommitChanges));
        }

        [Fact]
        public void NextUploadCleansUpAnInterruptedOneAndSendsOnlyWhatChanged()
        {
            string site = Site("second");
            Upload("second", FtpServerFixture.Password, null, 0, "a.html", "same", "b.html", "old", "c.html", "dropped");
            // A server copy whose stored hash still matches is not sent again.
            File.WriteAllText(Path.Combine(site, "a.html"), "edited on server");

            // Stops at the first commit report, so the new copies stay under the "~~~" prefix,
            // b.html still holds "old" and c.html is not yet removed. a.html has no "~~~" copy.
            Upload("second", FtpServerFixture.Password, UploadTask.CommitChanges, 0, "a.html", "same", "b.html", "new", "d.html", "added");
            Assert.Equal(new string[] { "a.html", "a.html.hash", "b.html", "b.html.hash", "c.html", "c.html.hash",
                "~~~b.html", "~~~b.html.hash", "~~~d.html", "~~~d.html.hash" }, Listing(site));
            Assert.Equal("old", File.ReadAllText(Path.Combine(site, "b.html")));

            // This full run removes the leftover "~~~" files, drops c.html, which is not in the
            // new list, and commits b.html and d.html.
            Upload("second", FtpServerFixture.Password, null, 0, "a.html", "same", "b.html", "new", "d.html", "added");
            Assert.Equal(new string[] { "a.html", "a.html.hash", "b.html", "b.html.hash", "d.html", "d.html.hash" }, Listing(site));
            Assert.Equal("edited on server", File.ReadAllText(Path.Combine(site, "a.html")));
            Assert.Equal("new", File.ReadAllText(Path.Combine(site, "b.html")));
            Assert.Equal(Md5("new"), File.ReadAllBytes(Path.Combine(site, "b.html.hash")));
            // The stopped run left four "~~~" files, and clean-up reports four equal steps after
            // 0.
            Assert.Equal(new double[] { 0, 0.25, 0.5, 0.75, 1 }, ProgressOf(UploadTask.CleanUpPreviouslyInterruptedUpdate));

            // A run stopped between a file's two renames leaves no current hash, so the file goes
            // up again.
            Upload("second", FtpServerFixture.Password, UploadTask.CommitChanges, 0.5, "b.html", "newer");
            // After the stop at half way, this run must send b.html again and finish the commit,
            // leaving only the new pair.
            Upload("second", FtpServerFixture.Password, null, 0, "b.html", "newer");
            Assert.Equal(new string[] { "b.html", "b.html.hash" }, Listing(site));
            Assert.Equal("newer", File.ReadAllText(Path.Combine(site, "b.html")));
        }

        [Fact]
        public void WrongPasswordFailsAsNotLoggedInAndSendsNothing()
        {
            string site = Site("refused");
            // Login fails before any transfer, so the error is typed NotLoggedIn and the folder
            // stays empty.
            FtpException refused = Assert.Throws<FtpException>(() => Upload("refused", "wrong", null, 0, "a.html", "x"));
            Assert.Equal(FtpExceptionType.NotLoggedIn, refused.Type);
            Assert.Empty(Listing(site));
        }
    }
}
