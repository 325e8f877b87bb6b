/*
 * Wraps FtpWebRequest so that each remote operation is one blocking call: delete, download, size
 * and timestamp queries, listings, directory changes, rename and upload. Every public method
 * passes a delegate to PerformFtpOperation, which reruns it after authentication, I/O and web
 * failures and turns the last failure into FtpException. Inside the delegate, CreateFtpWebRequest
 * builds a request from the server, credentials, passive and SSL settings stored at construction.
 * WriteStream copies bytes between network and local streams and reports progress. Results go into
 * locals of the outer method, so a value is returned only after an attempt finishes without
 * throwing.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Authentication;

namespace DalmeTia.KennelKeeper.Upload
{
    public sealed class FtpClient
    {
        /// <summary>
        /// Body of one attempt with no parameters. Results leave it through variables captured from
        /// the enclosing method, which lets the same retry loop serve every operation.
        /// </summary>
        private delegate void PerformOperation();

        private string _ftpServer;
        /// <summary>
        /// These settings are copied onto every request CreateFtpWebRequest builds, and nothing
        /// changes them after construction.
        /// </summary>
        private ICredentials _credentials;
        private bool _usePassive;
        private bool _enabledSsl;

        /// <summary>
        /// Passes null for the callback, so the process-wide certificate validation callback stays
        /// as it was.
        /// </summary>
        public FtpClient(string ftpServer, ICredentials credentials, bool usePassive, bool enableSsl) : this(ftpServer, credentials, usePassive, enableSsl, null) { }

        public FtpClient(string ftpServer, ICredentials credentials, bool usePassive, bool enableSsl, RemoteCertificateValidationCallback remoteCertificateValidationCallback)
        {
            _ftpServer = ftpServer;
            _credentials = credentials;
            _usePassive = usePassive;
            _enabledSsl = enableSsl;

            // ServerCertificateValidationCallback is static, so this callback governs every
            // request in the process, not only this client's. A null argument leaves whatever
            // callback was set before.
            if (remoteCertificateValidationCallback != null)
                ServicePointManager.ServerCertificateValidationCallback = remoteCertificateValidationCallback;
        }

        public void DeleteFile(string file)
        {
            PerformFtpOperation(delegate
            {
                FtpWebRequest request = CreateFtpWebRequest(WebRequestMethods.Ftp.DeleteFile, file);
                // The reply carries no data, so disposing the response at once just completes the
                // command. A failing reply surfaces as WebException from GetResponse, which the
                // retry loop handles.
                using (request.GetResponse())
                {
                }
            });
        }

        public void DownloadFile(string file, Stream outputStream, bool useBinary, ProgressCallBack progressCallBack)
        {
            // The position is taken once, before any attempt, so each retry rewinds to the same
            // point and overwrites the bytes a failed attempt wrote. A non-seekable output gets no
            // rewind.
            long startPosition = outputStream.CanSeek ? outputStream.Position : 0;

            PerformFtpOperation(delegate
            {
                if (outputStream.CanSeek)
                    outputStream.Position = startPosition;

                FtpWebRequest request = CreateFtpWebRequest(WebRequestMethods.Ftp.DownloadFile, file);
                // True transfers the file byte for byte. False selects ASCII transfer mode.
                request.UseBinary = useBinary;

                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                {
                    using (Stream responseStream = response.GetResponseStream())
                    {
                        WriteStream(responseStream, outputStream, progressCallBack);
                    }
                }
            });
        }

        public DateTime GetDateTimestamp(string file)
        {
            // Failures throw FtpException instead of returning this default. The same holds for
            // the defaults in the methods below.
            DateTime dateTimestamp = DateTime.MinValue;

            PerformFtpOperation(delegate
            {
                FtpWebRequest request = CreateFtpWebRequest(WebRequestMethods.Ftp.GetDateTimestamp, file);

                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                {
                    dateTimestamp = response.LastModified;
                }
            });

            return dateTimestamp;
        }

        public long GetFileSize(string file)
        {
            long fileSize = 0;

            PerformFtpOperation(delegate
            {
                FtpWebRequest request = CreateFtpWebRequest(WebRequestMethods.Ftp.GetFileSize, file);

                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                {
                    // The size the server reported comes back as the response's ContentLength.
                    fileSize = response.ContentLength;
                }
            });

            return fileSize;
        }

        public string ListDirectory(string directory)
        {
            string directoryList = string.Empty;

            PerformFtpOperation(delegate
            {
                FtpWebRequest request = CreateFtpWebRequest(WebRequestMethods.Ftp.ListDirectory, directory);

                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                {
                    using (Stream responseStream = response.GetResponseStream())
                    {
                        StreamReader streamReader = new StreamReader(responseStream);
                        // ReadToEnd returns the whole listing as one string with the server's own
                        // line endings. Splitting it into entries is left to the caller.
                        directoryList = streamReader.ReadToEnd();
                    }
                }
            });

            return directoryList;
        }

        public string ListDirectoryDetails(string directory)
        {
            string directoryDetails = string.Empty;

            PerformFtpOperation(delegate
            {
                FtpWebRequest request = CreateFtpWebRequest(WebRequestMethods.Ftp.ListDirectoryDetails, directory);

                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                {
                    using (Stream responseStream = response.GetResponseStream())
                    {
                        StreamReader streamReader = new StreamReader(responseStream);
                        directoryDetails = streamReader.ReadToEnd();
                    }
                }
            });

            return directoryDetails;
        }

        public void MakeDirectory(string directory)
        {
            PerformFtpOperation(delegate
            {
                FtpWebRequest request = CreateFtpWebRequest(WebRequestMethods.Ftp.MakeDirectory, directory);
                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                {
                }
            });
        }

        public void RemoveDirectory(string directory)
        {
            PerformFtpOperation(delegate
            {
                FtpWebRequest request = CreateFtpWebRequest(WebRequestMethods.Ftp.RemoveDirectory, directory);
                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                {
                }
            });
        }

        public void Rename(string oldFile, string newFile)
        {
            PerformFtpOperation(delegate
            {
                FtpWebRequest request = CreateFtpWebRequest(WebRequestMethods.Ftp.Rename, oldFile);
                // The request URI names the source and RenameTo names the target. Both are sent
                // exactly as given, so the target needs the same path form as the source.
                request.RenameTo = newFile;

                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                {
                }
            });
        }

        public void UploadFile(Stream inputStream, string destination, bool useBinary, ProgressCallBack progressCallBack)
        {
            PerformFtpOperation(delegate
            {
                FtpWebRequest request = CreateFtpWebRequest(WebRequestMethods.Ftp.UploadFile, destination);
                request.UseBinary = useBinary;
                // Length requires a seekable stream. Length covers the whole stream, whatever its
                // current position, which matches what WriteStream sends after it rewinds.
                request.ContentLength = inputStream.Length;

                using (Stream outputStream = request.GetRequestStream())
                {
                    WriteStream(inputStream, outputStream, progressCallBack);
                }

                // The request stream must be closed before GetResponse, which then waits for the
                // server's reply to the finished transfer.
                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                {
                }
            });
        }

        public string UploadFileWithUniqueName(Stream inputStream, string destination, bool useBinary, ProgressCallBack progressCallBack)
        {
            string uniqueName = string.Empty;

            PerformFtpOperation(delegate
            {
                FtpWebRequest request = CreateFtpWebRequest(WebRequestMethods.Ftp.UploadFileWithUniqueName, destination);
                request.UseBinary = useBinary;
                request.ContentLength = inputStream.Length;

                using (Stream outputStream = request.GetRequestStream())
                {
                    WriteStream(inputStream, outputStream, progressCallBack);
                }

                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                {
                    // The response URI is returned as text, not as a bare file name.
                    uniqueName = response.ResponseUri.ToString();
                }
            });

            return uniqueName;
        }

        private FtpWebRequest CreateFtpWebRequest(string method, string path)
        {
            try
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create("ftp://" + _ftpServer + path);
                request.Credentials = _credentials;
                // KeepAlive lets the next requests reuse the open control connection instead of
                // logging in again.
                request.KeepAlive = true;
                request.UsePassive = _usePassive;
                request.EnableSsl = _enabledSsl;
                request.Method = method;

                return request;
            }
            catch (UriFormatException uriFormatException)
            {
                // This exception is thrown inside the attempt delegate, and PerformFtpOperation
                // does not catch FtpException. A malformed URI therefore fails at once with no
                // retry.
                throw new FtpException(uriFormatException);
            }
        }

        /// <summary>
        /// Copies input to output in 1024-byte chunks. It returns false as soon as the progress
        /// callback answers false, leaving the rest unsent. It returns true when the input reaches
        /// its end.
        /// </summary>
        private static bool WriteStream(Stream input, Stream output, ProgressCallBack progressCallBack)
        {
            int bufferSize = 1024;
            byte[] buffer = new byte[bufferSize];
            int totalBytesWritten = 0;
            int bytesRead = 0;

            // Rewinding lets each retry resend from the start. It also handles streams already
            // read to the end, such as those Uploader has just hashed with MD5.
            if (input.CanSeek)
                input.Seek(0, SeekOrigin.Begin);

            do
            {
                bytesRead = input.Read(buffer, 0, bufferSize);

                if (bytesRead != 0)
                {
                    output.Write(buffer, 0, bytesRead);
                    totalBytesWritten += bytesRead;

                    // The callback gets the running total, not the chunk size. If every Read fills
                    // the buffer, a 2500-byte input reports 1024, 2048 and 2500.
                    if (progressCallBack != null && !progressCallBack(totalBytesWritten))
                        return false;
                }
            }
            while (bytesRead != 0);

            return true;
        }

        /// <summary>
        /// Runs the attempt until it returns, and throws only after repeated failures of the three
        /// caught kinds.
        /// </summary>
        private static void PerformFtpOperation(PerformOperation performOperation)
        {
            int retryCount = 3;
            while (true)
            {
                try
                {
                    performOperation();
                    break;
                }
                catch (AuthenticationException authenticationException)
                {
                    // The check uses the value before the decrement. Failures with 3, 2 and 1 left
                    // are retried, and the fourth failure throws, so there are four attempts in
                    // all, back to back with no delay. The three catch blocks share one counter,
                    // so mixed failure kinds count together. Any other exception type escapes on
                    // the first failure, unwrapped.
                    if (retryCount-- <= 0)
                        throw new FtpException(authenticationException);
                }
                catch (IOException ioException)
                {
                    if (retryCount-- <= 0)
                        throw new FtpException(ioException);
                }
                catch (WebException webException)
                {
                    if (retryCount-- <= 0)
                        throw new FtpException(webException);
                }
            }
        }
    }
}
