/*
 * Turns message ids into English text and a severity, then shows them in a modal message box
 * captioned with DEFINE.ApplicationName. Each public Show overload gets the text from GetMessage
 * and the level from GetLevel, then passes both to one private Show that picks the buttons and
 * icon from the level. Only Confirm-level messages get Yes/No buttons, so only their DialogResult
 * carries a choice; every other message returns the result of an OK box.
 */
using System.Windows.Forms;

namespace Calvelin.Scaner.SS
{
    /// <summary>
    /// Each id needs a case in both GetMessage and GetLevel; an id missing from either one falls to
    /// the default text or to the Error level.
    /// </summary>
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

    /// <summary>
    /// The numeric order 0 to 3 indexes the icon array in the private Show, so reordering or
    /// inserting a member changes which icon each level gets.
    /// </summary>
    public enum SntlMsgLevel
    {
        Information,
        Confirm,
        Warning,
        Error
    }

    public static class SentinelMessage
    {
        /// <summary>
        /// Returns fixed text for each id; RemoteInvalidResponse has no case of its own and, like
        /// any value outside the enum, gets the invalid-answer text from default.
        /// </summary>
        public static string GetMessage(SntlMsgId id)
        {
            switch (id)
            {
                case SntlMsgId.ConfirmRestoreSetting: return "The changes will be lost. Do you want to continue?";
                case SntlMsgId.FailureExecSS: return DEFINE.ApplicationName + " could not start.";
                case SntlMsgId.ConfirmAllGll: return "Do you want to change all the search lockout frequencies?";
                case SntlMsgId.CompleteWritingToTarget: return "Writing to the scanner is complete.";
                case SntlMsgId.CompleteReadingFormTarget: return "Reading from the scanner is complete.";
                case SntlMsgId.OverLimit: return "The value is out of range.";
                case SntlMsgId.OverLength: return "The text is too long.";
                case SntlMsgId.FailureWriteToTarget: return "Writing to the scanner failed.";
                case SntlMsgId.FailureReadingFormTarget: return "Reading from the scanner failed.";
                case SntlMsgId.ErrorPasteFormat: return "The data to paste has a wrong format.";
                case SntlMsgId.ErrorNonSelectedCell: return "No cell is selected.";
                case SntlMsgId.ErrorNonSelectedFrequency: return "No frequency is selected.";
                case SntlMsgId.InvalidFrequency: return "The frequency is invalid.";
                case SntlMsgId.FailureCopy: return "Copying failed.";
                case SntlMsgId.FailurePaste: return "Pasting failed.";
                case SntlMsgId.FailureOperation: return "The operation failed.";
                case SntlMsgId.InvalidAscii: return "Only ASCII characters can be used.";
                case SntlMsgId.ReservedName: return "The name is reserved.";
                case SntlMsgId.Duplicated_GlobalAvoids: return "The search lockout frequency is duplicated.";
                case SntlMsgId.FailureLoadFile: return "The file could not be read.";
                case SntlMsgId.FailureSaveFile: return "The file could not be saved.";
                // Builds the limit into the text at call time, so the message follows
                // DEFINE.MaxGlobalLockout.
                case SntlMsgId.OverLimit_Gll_Frequency: return "No more than " + DEFINE.MaxGlobalLockout + " search lockout frequencies can be set.";
                case SntlMsgId.ExistsFrequency: return "The frequency is already set.";
                case SntlMsgId.DetectedComPort: return "The scanner was found.";
                case SntlMsgId.DidntDetectComPort: return "The scanner was not found.";
                case SntlMsgId.RemoteInvalidModel: return "The scanner is not a " + DEFINE.BuyerName + ".";
                case SntlMsgId.RemoteNotSelectedCom: return "Select the serial port of the scanner.";
                case SntlMsgId.RemoteNoResponse: return "The scanner does not respond.";
                case SntlMsgId.RemoteErrorResponse: return "The scanner answered an error.";
                case SntlMsgId.RemoteNgResponse: return "The scanner refused the command.";
                default: return "The scanner gave an invalid answer.";
            }
        }

        /// <summary>
        /// Groups ids into levels by fallthrough; every id not listed, such as FailureWriteToTarget
        /// or the Remote errors other than RemoteNotSelectedCom, ends as Error.
        /// </summary>
        static SntlMsgLevel GetLevel(SntlMsgId id)
        {
            switch (id)
            {
                case SntlMsgId.ConfirmRestoreSetting:
                case SntlMsgId.ConfirmAllGll:
                    return SntlMsgLevel.Confirm;
                case SntlMsgId.CompleteWritingToTarget:
                case SntlMsgId.CompleteReadingFormTarget:
                case SntlMsgId.DetectedComPort:
                    return SntlMsgLevel.Information;
                case SntlMsgId.OverLimit:
                case SntlMsgId.OverLength:
                case SntlMsgId.InvalidFrequency:
                case SntlMsgId.InvalidAscii:
                case SntlMsgId.ReservedName:
                case SntlMsgId.Duplicated_GlobalAvoids:
                case SntlMsgId.OverLimit_Gll_Frequency:
                case SntlMsgId.ExistsFrequency:
                case SntlMsgId.RemoteNotSelectedCom:
                    return SntlMsgLevel.Warning;
                default:
                    return SntlMsgLevel.Error;
            }
        }

        public static DialogResult Show(SntlMsgId id)
        {
            return Show(GetMessage(id), GetLevel(id));
        }

        /// <summary>
        /// Puts detail on its own line under the standard text; the level still comes from id
        /// alone.
        /// </summary>
        public static DialogResult Show(SntlMsgId id, string detail)
        {
            return Show(GetMessage(id) + "\n" + detail, GetLevel(id));
        }

        /// <summary>
        /// Free text has no id, so it is always shown as a Warning with an OK button.
        /// </summary>
        public static DialogResult Show(string text)
        {
            return Show(text, SntlMsgLevel.Warning);
        }

        static DialogResult Show(string text, SntlMsgLevel level)
        {
            // Indexed by the level's int value: Information is 0, Confirm is 1 and maps to
            // Question, Warning is 2 and Error is 3. For example, RemoteNgResponse falls to Error,
            // which is index 3 and gets the Error icon.
            MessageBoxIcon[] icons = { MessageBoxIcon.Information, MessageBoxIcon.Question, MessageBoxIcon.Warning, MessageBoxIcon.Error };
            // ConfirmAllGll is Confirm, so it gets Yes/No and the caller can test for
            // DialogResult.Yes; every other level gets a single OK.
            MessageBoxButtons buttons = (level == SntlMsgLevel.Confirm) ? MessageBoxButtons.YesNo : MessageBoxButtons.OK;
            return MessageBox.Show(text, DEFINE.ApplicationName, buttons, icons[(int)level]);
        }
    }
}
