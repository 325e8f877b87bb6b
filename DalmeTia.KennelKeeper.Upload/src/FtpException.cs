/*
 * Gives callers one exception type for FTP failures. It wraps the authentication, URI, I/O or web
 * exception that caused the failure as InnerException and copies that exception's message. Type
 * records a category. Three of the constructors fix it outright. For a WebException it comes from
 * the exception's status or, when the server sent an FTP error reply, from that reply's status
 * code. Both lookups are plain switches that fall back to UnknownError, so callers can branch on
 * Type without inspecting the inner exception.
 */
using System;
using System.IO;
using System.Net;
using System.Security.Authentication;

namespace DalmeTia.KennelKeeper.Upload
{
    /// <summary>
    /// Serializable, like the base Exception, so instances can cross serialization boundaries.
    /// </summary>
    [Serializable]
    public class FtpException : Exception
    {
        /// <summary>
        /// Set once by whichever constructor runs, and only read afterwards through Type.
        /// </summary>
        private FtpExceptionType _type;

        public FtpException(WebException webException)
            : base(webException.Message, webException)
        {
            // Calls an instance method from the constructor. That method reads only its argument,
            // so the half-built object is never touched.
            _type = GetFtpExceptionType(webException);
        }

        public FtpException(AuthenticationException authenticationException)
            : base(authenticationException.Message, authenticationException)
        {
            // Every authentication failure falls into this single category. The certificate or
            // handshake details remain only in InnerException.
            _type = FtpExceptionType.AuthenticationFailure;
        }

        public FtpException(UriFormatException uriFormatException)
            : base(uriFormatException.Message, uriFormatException)
        {
            // A URI that WebRequest.Create rejects gets its own category, so callers can tell a
            // bad server or path string from a network failure.
            _type = FtpExceptionType.UriFormatException;
        }

        public FtpException(IOException ioException)
            : base(ioException.Message, ioException)
        {
            // Every I/O failure during a transfer, including stream errors in WriteStream, falls
            // into this one category.
            _type = FtpExceptionType.IOException;
        }

        /// <summary>
        /// Several sources share one value. WebExceptionStatus.ConnectionClosed and
        /// FtpStatusCode.ConnectionClosed both give ConnectionClosed, and unmatched values from
        /// either switch share UnknownError. Check InnerException when the origin matters.
        /// </summary>
        public FtpExceptionType Type { get { return _type; } }

        /// <summary>
        /// Maps each WebExceptionStatus to the FtpExceptionType member of the same name.
        /// ProtocolError is the one exception and goes to the second overload.
        /// </summary>
        private FtpExceptionType GetFtpExceptionType(WebException webException)
        {
            switch (webException.Status)
            {
                case WebExceptionStatus.CacheEntryNotFound:
                    return FtpExceptionType.CacheEntryNotFound;
                case WebExceptionStatus.ConnectFailure:
                    return FtpExceptionType.ConnectFailure;
                case WebExceptionStatus.ConnectionClosed:
                    return FtpExceptionType.ConnectionClosed;
                case WebExceptionStatus.KeepAliveFailure:
                    return FtpExceptionType.KeepAliveFailure;
                case WebExceptionStatus.MessageLengthLimitExceeded:
                    return FtpExceptionType.MessageLengthLimitExceeded;
                case WebExceptionStatus.NameResolutionFailure:
                    return FtpExceptionType.NameResolutionFailure;
                case WebExceptionStatus.Pending:
                    return FtpExceptionType.Pending;
                case WebExceptionStatus.PipelineFailure:
                    return FtpExceptionType.PipelineFailure;
                case WebExceptionStatus.ProtocolError:
                    // ProtocolError means the server answered with an FTP error reply. The
                    // Response from FtpWebRequest is an FtpWebResponse, and its StatusCode picks
                    // the category: a NotLoggedIn reply gives NotLoggedIn, not a generic protocol
                    // error.
                    return GetFtpExceptionType(((FtpWebResponse)webException.Response).StatusCode);
                case WebExceptionStatus.ProxyNameResolutionFailure:
                    return FtpExceptionType.ProxyNameResolutionFailure;
                case WebExceptionStatus.ReceiveFailure:
                    return FtpExceptionType.ReceiveFailure;
                case WebExceptionStatus.RequestCanceled:
                    return FtpExceptionType.RequestCanceled;
                case WebExceptionStatus.RequestProhibitedByCachePolicy:
                    return FtpExceptionType.RequestProhibitedByCachePolicy;
                case WebExceptionStatus.RequestProhibitedByProxy:
                    return FtpExceptionType.RequestProhibitedByProxy;
                case WebExceptionStatus.SecureChannelFailure:
                    return FtpExceptionType.SecureChannelFailure;
                case WebExceptionStatus.SendFailure:
                    return FtpExceptionType.SendFailure;
                case WebExceptionStatus.ServerProtocolViolation:
                    return FtpExceptionType.ServerProtocolViolation;
                // Success and UnknownError map by name, as every other listed status does.
                case WebExceptionStatus.Success:
                    return FtpExceptionType.Success;
                case WebExceptionStatus.Timeout:
                    return FtpExceptionType.Timeout;
                case WebExceptionStatus.TrustFailure:
                    return FtpExceptionType.TrustFailure;
                case WebExceptionStatus.UnknownError:
                    return FtpExceptionType.UnknownError;
                // Any status without a case here also becomes UnknownError, so that category mixes
                // real unknown errors with unlisted statuses.
                default:
                    return FtpExceptionType.UnknownError;
            }
        }

        /// <summary>
        /// Maps FTP reply codes by name onto FtpExceptionType. The list also covers success and
        /// progress replies such as CommandOK and OpeningData, so such a code is passed through
        /// unchanged, not hidden under UnknownError.
        /// </summary>
        private FtpExceptionType GetFtpExceptionType(FtpStatusCode ftpStatusCode)
        {
            switch (ftpStatusCode)
            {
                // Undefined is the enum's zero value. It keeps its own category, separate from
                // UnknownError.
                case FtpStatusCode.Undefined:
                    return FtpExceptionType.Undefined;
                case FtpStatusCode.RestartMarker:
                    return FtpExceptionType.RestartMarker;
                case FtpStatusCode.ServiceTemporarilyNotAvailable:
                    return FtpExceptionType.ServiceTemporarilyNotAvailable;
                case FtpStatusCode.DataAlreadyOpen:
                    return FtpExceptionType.DataAlreadyOpen;
                case FtpStatusCode.OpeningData:
                    return FtpExceptionType.OpeningData;
                case FtpStatusCode.PathnameCreated:
                    return FtpExceptionType.PathnameCreated;
                case FtpStatusCode.CommandOK:
                    return FtpExceptionType.CommandOK;
                case FtpStatusCode.CommandExtraneous:
                    return FtpExceptionType.CommandExtraneous;
                case FtpStatusCode.DirectoryStatus:
                    return FtpExceptionType.DirectoryStatus;
                case FtpStatusCode.EnteringPassive:
                    return FtpExceptionType.EnteringPassive;
                case FtpStatusCode.FileActionOK:
                    return FtpExceptionType.FileActionOK;
                case FtpStatusCode.FileCommandPending:
                    return FtpExceptionType.FileCommandPending;
                case FtpStatusCode.FileStatus:
                    return FtpExceptionType.FileStatus;
                case FtpStatusCode.LoggedInProceed:
                    return FtpExceptionType.LoggedInProceed;
                case FtpStatusCode.NeedLoginAccount:
                    return FtpExceptionType.NeedLoginAccount;
                case FtpStatusCode.SendUserCommand:
                    return FtpExceptionType.SendUserCommand;
                case FtpStatusCode.ServerWantsSecureSession:
                    return FtpExceptionType.ServerWantsSecureSession;
                case FtpStatusCode.ServiceNotAvailable:
                    return FtpExceptionType.ServiceNotAvailable;
                case FtpStatusCode.SystemType:
                    return FtpExceptionType.SystemType;
                case FtpStatusCode.ClosingControl:
                    return FtpExceptionType.ClosingControl;
                case FtpStatusCode.ClosingData:
                    return FtpExceptionType.ClosingData;
                case FtpStatusCode.CantOpenData:
                    return FtpExceptionType.CantOpenData;
                // Shares FtpExceptionType.ConnectionClosed with the WebExceptionStatus case of the
                // same name above.
                case FtpStatusCode.ConnectionClosed:
                    return FtpExceptionType.ConnectionClosed;
                case FtpStatusCode.ActionNotTakenFileUnavailableOrBusy:
                    return FtpExceptionType.ActionNotTakenFileUnavailableOrBusy;
                case FtpStatusCode.ActionAbortedLocalProcessingError:
                    return FtpExceptionType.ActionAbortedLocalProcessingError;
                case FtpStatusCode.ActionNotTakenInsufficientSpace:
                    return FtpExceptionType.ActionNotTakenInsufficientSpace;
                case FtpStatusCode.AccountNeeded:
                    return FtpExceptionType.AccountNeeded;
                case FtpStatusCode.ActionAbortedUnknownPageType:
                    return FtpExceptionType.ActionAbortedUnknownPageType;
                case FtpStatusCode.ActionNotTakenFilenameNotAllowed:
                    return FtpExceptionType.ActionNotTakenFilenameNotAllowed;
                case FtpStatusCode.ActionNotTakenFileUnavailable:
                    return FtpExceptionType.ActionNotTakenFileUnavailable;
                case FtpStatusCode.ArgumentSyntaxError:
                    return FtpExceptionType.ArgumentSyntaxError;
                case FtpStatusCode.BadCommandSequence:
                    return FtpExceptionType.BadCommandSequence;
                case FtpStatusCode.CommandNotImplemented:
                    return FtpExceptionType.CommandNotImplemented;
                case FtpStatusCode.CommandSyntaxError:
                    return FtpExceptionType.CommandSyntaxError;
                case FtpStatusCode.FileActionAborted:
                    return FtpExceptionType.FileActionAborted;
                // NotLoggedIn is the category a rejected user name or password reply lands in, not
                // AuthenticationFailure, which comes only from AuthenticationException.
                case FtpStatusCode.NotLoggedIn:
                    return FtpExceptionType.NotLoggedIn;
                case FtpStatusCode.SendPasswordCommand:
                    return FtpExceptionType.SendPasswordCommand;
                // A reply code with no case here, including a number outside the enum's named
                // values, becomes UnknownError.
                default:
                    return FtpExceptionType.UnknownError;
            }
        }
    }
}
