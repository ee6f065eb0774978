using System.Windows.Forms;

namespace Calvelin.Scaner.SS
{
    public enum SntlMsgId
    {
        ConfirmRestoreSetting,
        FailureExecSS,
        ConfirmAllGll,

        CompleteWritingToTarget,
        CompleteReadingFormTarget,

        OverLimit,
        OverLength,

        FailureWriteToTarget,
        FailureReadingFormTarget,

        ErrorPasteFormat,
        ErrorNonSelectedCell,
        ErrorNonSelectedFrequency,
        InvalidFrequency,
        FailureCopy,
        FailurePaste,
        FailureOperation,

        InvalidAscii,
        ReservedName,
        Duplicated_GlobalAvoids,
        FailureLoadFile,
        FailureSaveFile,
        OverLimit_Gll_Frequency,
        ExistsFrequency,

        DetectedComPort,
        DidntDetectComPort,

        RemoteInvalidModel,
        RemoteNotSelectedCom,
        RemoteNoResponse,
        RemoteErrorResponse,
        RemoteNgResponse,
        RemoteInvalidResponse
    }

    public enum SntlMsgLevel
    {
        Information,
        Confirm,
        Warning,
        Error
    }
}
