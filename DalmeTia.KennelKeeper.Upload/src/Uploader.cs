/*
 * Publishes a set of named streams into one FTP directory, skipping unchanged files and bringing
 * new content live by rename. Each stream is hashed with MD5 and the directory is listed. Leftover
 * "~~~" temp files from an interrupted run are deleted, and stored ".hash" files are compared with
 * the new hashes to mark what needs uploading. Changed files and their hashes go up under the temp
 * prefix, outdated live copies and hashes are removed, and then the temp names are renamed into
 * place. UploadCallBack gets each phase with a 0..1 fraction, and a false return stops the run
 * where it is checked; FtpException from any step propagates out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Authentication;

namespace DalmeTia.KennelKeeper.Upload
{
    /// <summary>
    /// Inside this namespace the struct takes precedence over System.IO.FileInfo, because types in
    /// the enclosing namespace win over using directives. The stream must be seekable, since its
    /// Length is read and it is rewound before upload. Uploader never disposes it, so the caller
    /// keeps ownership.
    /// </summary>
    public struct FileInfo
    {
        /// <summary>
        /// Used both as the remote name under the root directory and as the key matched against
        /// directory listing entries.
        /// </summary>
        public readonly string FileName;
        public readonly Stream FileStream;

        public FileInfo(string fileName, Stream fileStream)
        {
            FileName = fileName;
            FileStream = fileStream;
        }
    }

    public sealed class Uploader
    {
        /// <summary>
        /// Any remote entry starting with this prefix is treated as an uncommitted upload and
        /// deleted at the start of the next run.
        /// </summary>
        private const string TempFilePrefix = "~~~";
        /// <summary>
        /// Each live file X is paired with X.hash, which holds the raw 16-byte MD5 of X's content.
        /// </summary>
        private const string HashFileSuffix = ".hash";

        public void Upload(List<FileInfo> filesToUpload,
                           string ftpServer,
                           string userName,
                           string password,
                           string rootDirectory,
                           bool usePassive, 
                           bool enableSsl,
                           UploadCallBack uploadCallBack)
        {
            Dictionary<string, UploadInfo> hashedFilesToUpload = new Dictionary<string, UploadInfo>(filesToUpload.Count);
            using (MD5 md5 = MD5.Create())
            {
                foreach (FileInfo fileInfo in filesToUpload)
                {
                    // ComputeHash reads the stream to its end, and FtpClient's WriteStream rewinds
                    // it before upload. Dictionary.Add throws ArgumentException on a duplicate
                    // FileName before any connection is made.
                    hashedFilesToUpload.Add(fileInfo.FileName, new UploadInfo(fileInfo, md5.ComputeHash(fileInfo.FileStream)));
                }
            }

            {
                // The FtpClient constructor installs the validation callback process-wide.
                FtpClient ftpClient = new FtpClient(
                    ftpServer,
                    new NetworkCredential(userName, password),
                    usePassive,
                    enableSsl,
                    RemoteCertificateValidation
                );

                Upload(hashedFilesToUpload, ftpClient, rootDirectory, uploadCallBack);
            }
        }

        private void Upload(Dictionary<string, UploadInfo> filesToUpload,
                            FtpClient ftpClient,
                            string rootDirectory,
                            UploadCallBack uploadCallBack)
        {
            #region Get Existing Files

            // The results of the first three phase announcements are not checked. A false return
            // stops the run only where the result is tested.
            uploadCallBack(UploadTask.GetListOfFilesCurrentlyOnWebServer, 0);
            List<string> existingFiles = GetExistingFiles(ftpClient, rootDirectory);

            #endregion

            #region Delete Transient Files

            uploadCallBack(UploadTask.CleanUpPreviouslyInterruptedUpdate, 0);
            if (!DeleteTransientFiles(ftpClient, existingFiles, rootDirectory, uploadCallBack))
                return;

            #endregion

            #region Triage Files to Upload

            uploadCallBack(UploadTask.DetermineWhichFilesNeedToBeUpdated, 0);

            Dictionary<string, string> existingHashFiles;
            List<string> existingRegularFiles;
            // DeleteTransientFiles already removed the temp entries from existingFiles, so they
            // are never categorized.
            CategorizeExistingFiles(filesToUpload, existingFiles, out existingHashFiles, out existingRegularFiles);

            if (!TriageFiles(ftpClient, filesToUpload, existingHashFiles, rootDirectory, uploadCallBack))
                return;

            #endregion

            #region Upload Files

            if (!uploadCallBack(UploadTask.UploadFiles, 0))
                return;

            if (!UploadTempFiles(ftpClient, filesToUpload, rootDirectory, uploadCallBack))
                return;

            #endregion

            #region Commit Changes

            if (!uploadCallBack(UploadTask.CommitChanges, 0))
                return;

            // Outdated live copies are deleted before the renames, so each temp file is renamed
            // onto a free name.
            DeleteObsoleteFiles(ftpClient, filesToUpload, existingHashFiles, existingRegularFiles, rootDirectory);
            // Each file's content is renamed before its hash. If the run is interrupted between
            // them, the next run finds no current hash for that file and uploads it again.
            CommitChanges(ftpClient, filesToUpload, rootDirectory, uploadCallBack);

            #endregion
        }

        private static List<string> GetExistingFiles(FtpClient ftpClient, string rootDirectory)
        {
            // A null root lists the server's default directory. Elsewhere a null root concatenates
            // as an empty string.
            string directoryList = ftpClient.ListDirectory(rootDirectory ?? "");
            directoryList = directoryList.Replace("\r\n", "\n"); // win -> unix
            directoryList = directoryList.Replace('\r', '\n');   // mac -> unix
            // A trailing line ending leaves an empty last entry: "a\nb\n" splits into "a", "b" and
            // "". That entry matches no rule in the later phases and is ignored.
            return new List<string>(directoryList.Split('\n'));
        }

        private static bool DeleteTransientFiles(FtpClient ftpClient, List<string> existingFiles, string rootDirectory, UploadCallBack uploadCallBack)
        {
            List<string> transientFiles = new List<string>();
            // Walking backwards keeps RemoveAt from shifting entries that have not been visited
            // yet.
            for (int i = existingFiles.Count - 1; i >= 0; i--)
            {
                string file = existingFiles[i];
                if (file.StartsWith(TempFilePrefix))
                {
                    transientFiles.Add(file);
                    existingFiles.RemoveAt(i);
                }
            }

            for (int i = 0; i < transientFiles.Count; i++)
            {
                string file = transientFiles[i];
                // rootDirectory is joined without a separator, so it must end with '/', as in
                // "/site/" + "~~~a.txt".
                ftpClient.DeleteFile(rootDirectory + file);

                // Progress runs as (i + 1) / count: with three temp files it reports 1/3, 2/3 and
                // 1.
                if (!uploadCallBack(UploadTask.CleanUpPreviouslyInterruptedUpdate, (double)(i + 1) / transientFiles.Count))
                    return false;
            }

            return true;
        }

        private static void CategorizeExistingFiles(Dictionary<string, UploadInfo> filesToUpload,
                                                    List<string> existingFiles,
                                                    out Dictionary<string, string> existingHashFiles,
                                                    out List<string> existingRegularFiles)
        {
            // Used as a set whose key and value are the same name. It keeps hash files even when
            // their content file is gone, so DeleteObsoleteFiles can still remove them.
            existingHashFiles = new Dictionary<string, string>();
            existingRegularFiles = new List<string>();

            List<string> onlyExistingFiles = new List<string>();

            foreach (string file in existingFiles)
            {
                if (file.EndsWith(HashFileSuffix))
                    existingHashFiles.Add(file, file);
                else
                    onlyExistingFiles.Add(file);
            }

            // Only files with a hash partner or an upload entry are tracked. Any other remote
            // file, such as "notes.txt" without "notes.txt.hash", is never deleted.
            foreach (string file in onlyExistingFiles)
            {
                if (existingHashFiles.ContainsKey(file + HashFileSuffix))
                    existingRegularFiles.Add(file);
                else if (filesToUpload.ContainsKey(file))
                    existingRegularFiles.Add(file);
            }
        }

        private static bool TriageFiles(FtpClient ftpClient,
                                        Dictionary<string, UploadInfo> filesToUpload,
                                        Dictionary<string, string> existingHashFiles,
                                        string rootDirectory,
                                        UploadCallBack uploadCallBack)
        {
            int count = 1;
            foreach (string existingHashFile in existingHashFiles.Values)
            {
                UploadInfo uploadInfo;
                // Strips the suffix, so "a.txt.hash" looks up "a.txt". Hash files with no upload
                // entry are not downloaded but still count toward progress.
                if (filesToUpload.TryGetValue(existingHashFile.Substring(0, existingHashFile.Length - HashFileSuffix.Length), out uploadInfo))
                {
                    using (MemoryStream destinationStream = new MemoryStream())
                    {
                        ftpClient.DownloadFile(rootDirectory + existingHashFile, destinationStream, true, null);
                        byte[] existingHash = destinationStream.ToArray();

                        // A match clears the flag on the shared UploadInfo that later phases read.
                        // A stored hash of any other length, such as an empty file, leaves the
                        // file marked for upload.
                        if (ArraysEqual(existingHash, uploadInfo.Hash))
                        {
                            uploadInfo.NeedsToBeUploaded = false;
                        }
                    }
                }

                if (!uploadCallBack(UploadTask.DetermineWhichFilesNeedToBeUpdated, (double)count / existingHashFiles.Count))
                    return false;

                count++;
            }

            return true;
        }

        private static bool UploadTempFiles(FtpClient ftpClient,
                                            Dictionary<string, UploadInfo> filesToUpload,
                                            string rootDirectory,
                                            UploadCallBack uploadCallBack)
        {
            // totalBytes is a double so the fractions below divide in floating point.
            double totalBytes = 0;
            long currentBytes = 0;
            bool cancel = false;

            foreach (UploadInfo uploadInfo in filesToUpload.Values)
            {
                if (!uploadInfo.NeedsToBeUploaded)
                    continue;

                totalBytes += uploadInfo.FileInfo.FileStream.Length;
                totalBytes += uploadInfo.Hash.Length;
            }

            // Both callbacks always return true, so no transfer is cut short. A false from the
            // caller only sets cancel, which is checked after UploadFile returns. Example: changed
            // files of 1000 and 3000 bytes give totalBytes 4032 with their two 16-byte hashes.
            // 1024 bytes into the second file, the fraction is (1016 + 1024) / 4032 ≈ 0.506.
            ProgressCallBack fileProgressCallBack = bytes =>
                {
                    if (!uploadCallBack(UploadTask.UploadFiles, (currentBytes + bytes) / totalBytes))
                        cancel = true;

                    return true;
                };

            ProgressCallBack hashProgressCallBack = bytes =>
                {
                    if (!uploadCallBack(UploadTask.UploadFiles, ((double)currentBytes + bytes) / totalBytes))
                        cancel = true;

                    return true;
                };

            // If nothing needs uploading, totalBytes stays 0, but no callback fires, so no
            // fraction is ever computed from it.
            foreach (UploadInfo uploadInfo in filesToUpload.Values)
            {
                if (!uploadInfo.NeedsToBeUploaded)
                    continue;

                // Uploading under the temp name leaves the live file untouched until CommitChanges
                // renames over it.
                ftpClient.UploadFile(uploadInfo.FileInfo.FileStream, rootDirectory + TempFilePrefix + uploadInfo.FileInfo.FileName, true, fileProgressCallBack);
                if (cancel)
                    return false;
                
                // The file's bytes join the base before its hash goes up, so the hash callback's
                // bytes are added on top of them.
                currentBytes += uploadInfo.FileInfo.FileStream.Length;

                // A MemoryStream over the hash gives WriteStream a seekable source with a known
                // Length.
                ftpClient.UploadFile(new MemoryStream(uploadInfo.Hash), rootDirectory + TempFilePrefix + uploadInfo.FileInfo.FileName + HashFileSuffix, true, hashProgressCallBack);
                if (cancel)
                    return false;

                currentBytes += uploadInfo.Hash.Length;
            }

            return true;
        }

        private static void DeleteObsoleteFiles(FtpClient ftpClient,
                                                Dictionary<string, UploadInfo> filesToUpload,
                                                Dictionary<string, string> existingHashFiles,
                                                List<string> existingRegularFiles,
                                                string rootDirectory)
        {
            List<string> filesToDelete = new List<string>();
            List<string> hashFilesToDelete = new List<string>();

            // A live file is deleted when it is being replaced or is no longer in the upload set.
            // Unchanged files stay.
            foreach (string existingFile in existingRegularFiles)
            {
                UploadInfo uploadInfo;
                if (filesToUpload.TryGetValue(existingFile, out uploadInfo))
                {
                    if (uploadInfo.NeedsToBeUploaded)
                        filesToDelete.Add(existingFile);
                }
                else
                {
                    filesToDelete.Add(existingFile);
                }
            }

            foreach (string existingFile in existingHashFiles.Values)
            {
                UploadInfo uploadInfo;
                if (filesToUpload.TryGetValue(existingFile.Substring(0, existingFile.Length - HashFileSuffix.Length), out uploadInfo))
                {
                    if (uploadInfo.NeedsToBeUploaded)
                        hashFilesToDelete.Add(existingFile);
                }
                else
                {
                    hashFilesToDelete.Add(existingFile);
                }
            }

            // Example: the server holds a.txt, a.txt.hash, old.txt and old.txt.hash, and the run
            // uploads a changed a.txt and a new b.txt. This deletes a.txt and old.txt, then
            // a.txt.hash and old.txt.hash, so content files go before hash files.
            foreach (string file in filesToDelete)
            {
                ftpClient.DeleteFile(rootDirectory + file);
            }

            foreach (string file in hashFilesToDelete)
            {
                ftpClient.DeleteFile(rootDirectory + file);
            }
        }

        private static bool CommitChanges(FtpClient ftpClient,
                                          Dictionary<string, UploadInfo> filesToUpload,
                                          string rootDirectory,
                                          UploadCallBack uploadCallBack)
        {
            // Only entries that were uploaded as temp files have anything to rename.
            List<UploadInfo> hashFilesToUpload = new List<UploadInfo>();
            foreach (UploadInfo uploadInfo in filesToUpload.Values)
            {
                if (uploadInfo.NeedsToBeUploaded)
                    hashFilesToUpload.Add(uploadInfo);
            }

            for (int i = 0; i < hashFilesToUpload.Count; i++)
            {
                UploadInfo uploadInfo = hashFilesToUpload[i];

                ftpClient.Rename(rootDirectory + TempFilePrefix + uploadInfo.FileInfo.FileName, rootDirectory + uploadInfo.FileInfo.FileName);
                // Two renames per file split progress into halves: with two files the steps report
                // 0.25, 0.5, 0.75 and 1.0. After a false return, the remaining temp files stay on
                // the server and the next run deletes them.
                if (!uploadCallBack(UploadTask.CommitChanges, (i * 2 + 1) / (2.0 * hashFilesToUpload.Count)))
                    return false;

                ftpClient.Rename(rootDirectory + TempFilePrefix + uploadInfo.FileInfo.FileName + HashFileSuffix, rootDirectory + uploadInfo.FileInfo.FileName + HashFileSuffix);
                if (!uploadCallBack(UploadTask.CommitChanges, (i * 2 + 2) / (2.0 * hashFilesToUpload.Count)))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Must stay a class. TriageFiles clears NeedsToBeUploaded through a copy taken from the
        /// dictionary, and only a reference type carries that change back to the stored entry.
        /// </summary>
        private class UploadInfo
        {
            public readonly FileInfo FileInfo;
            public readonly byte[] Hash;

            /// <summary>
            /// Starts true, so every file is uploaded unless TriageFiles finds a matching stored
            /// hash.
            /// </summary>
            public bool NeedsToBeUploaded = true;

            public UploadInfo(FileInfo fileInfo, byte[] hash)
            {
                FileInfo = fileInfo;
                Hash = hash;
            }
        }

        private static bool RemoteCertificateValidation(object obj, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            // Accepts the server certificate only when SslPolicyErrors reports no problem.
            return errors == SslPolicyErrors.None;
        }

        private static bool ArraysEqual(byte[] x, byte[] y)
        {
            // A null x equals only a null y.
            if (x == null)
                return y == null;

            if (x.Length != y.Length)
                return false;

            // Compares every byte of the two equal-length arrays and stops at the first
            // difference.
            for (int i = 0; i < x.Length; i++)
            {
                if (x[i] != y[i])
                    return false;
            }

            return true;
        }
    }
}
