/*
 * Declares the types an upload reports through. There are two progress delegates whose bool result
 * lets the receiver stop the work, a stage enum passed with each UploadCallBack call, and an enum
 * that names kinds of FTP failure and status.
 */
namespace DalmeTia.KennelKeeper.Upload
{
    /// <summary>
    /// Reports the bytes of the current transfer written so far; returning false stops it.
    /// </summary>
    public delegate bool ProgressCallBack(int bytesWritten);

    /// <summary>
    /// Reports the stage of an upload and its progress from 0 to 1; returning false cancels it.
    /// </summary>
    public delegate bool UploadCallBack(UploadTask uploadTask, double progress);

    /// <summary>
    /// Passed as UploadCallBack's first argument to say which stage a progress value belongs to.
    /// </summary>
    public enum UploadTask
    {
        GetListOfFilesCurrentlyOnWebServer,
        CleanUpPreviouslyInterruptedUpdate,
        DetermineWhichFilesNeedToBeUpdated,
        UploadFiles,
        CommitChanges
    }

    /// <summary>
    /// After the first three members come names matching System.Net.WebExceptionStatus, from
    /// CacheEntryNotFound to UnknownError, then names matching System.Net.FtpStatusCode, from
    /// Undefined on. ConnectionClosed appears once although both library enums have it. The members
    /// carry no explicit values and are numbered from 0 in order, so converting a library value has
    /// to go by name, not by cast.
    /// </summary>
    public enum FtpExceptionType
    {
        AuthenticationFailure,
        UriFormatException,
        IOException,
        CacheEntryNotFound,
        ConnectFailure,
        ConnectionClosed,
        KeepAliveFailure,
        MessageLengthLimitExceeded,
        NameResolutionFailure,
        Pending,
        PipelineFailure,
        ProxyNameResolutionFailure,
        ReceiveFailure,
        RequestCanceled,
        RequestProhibitedByCachePolicy,
        RequestProhibitedByProxy,
        SecureChannelFailure,
        SendFailure,
        ServerProtocolViolation,
        Success,
        Timeout,
        TrustFailure,
        UnknownError,
        Undefined,
        RestartMarker,
        ServiceTemporarilyNotAvailable,
        DataAlreadyOpen,
        OpeningData,
        PathnameCreated,
        CommandOK,
        CommandExtraneous,
        DirectoryStatus,
        EnteringPassive,
        FileActionOK,
        FileCommandPending,
        FileStatus,
        LoggedInProceed,
        NeedLoginAccount,
        SendUserCommand,
        ServerWantsSecureSession,
        ServiceNotAvailable,
        SystemType,
        ClosingControl,
        ClosingData,
        CantOpenData,
        ActionNotTakenFileUnavailableOrBusy,
        ActionAbortedLocalProcessingError,
        ActionNotTakenInsufficientSpace,
        AccountNeeded,
        ActionAbortedUnknownPageType,
        ActionNotTakenFilenameNotAllowed,
        ActionNotTakenFileUnavailable,
        ArgumentSyntaxError,
        BadCommandSequence,
        CommandNotImplemented,
        CommandSyntaxError,
        FileActionAborted,
        NotLoggedIn,
        SendPasswordCommand
    }
}
