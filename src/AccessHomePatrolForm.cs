/*
 * Reads or writes the scanner's memory over a serial port inside the progress dialog. Setup picks
 * the stage texts, stage weights and result message ids for the chosen mode. On the worker thread,
 * AsynchronizeMain opens the port and checks the model name the device reports. It then sends a
 * fixed command sequence and hands the open connection to Database for the transfer. Any exception
 * becomes a string Result, which the base dialog reports as a failure, and the connection is
 * closed on every path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;

using System.Windows.Forms;

namespace Calvelin.Scaner.SS
{
    /// <summary>
    /// Progress payload passed as UserState to ReportProgress: the new stage index, an optional
    /// label text that overrides the stage's default, and whether Cancel is enabled.
    /// </summary>
    public class Report
    {
        public int Stage;
        public string Message;
        public bool bCancel;

        /// <summary>
        /// This constructor and the stage-only one both leave Cancel enabled.
        /// </summary>
        public Report(int Stage, string Message)
        {
            this.Stage = Stage;
            this.Message = Message;
            bCancel = true;
        }
        public Report(int Stage)
        {
            this.Stage = Stage;
            Message = null;
            bCancel = true;
        }
        /// <summary>
        /// Lets a stage disable the Cancel button while it runs.
        /// </summary>
        public Report(int Stage, bool bCancel)
        {
            this.Stage = Stage;
            Message = null;
            this.bCancel = bCancel;
        }
    }
    public class AccessHomePatrolForm : ProgressBox
    {
        /// <summary>
        /// True writes to the scanner and false reads from it; the mode is fixed for the life of
        /// the form.
        /// </summary>
        private bool bWriteMode;
        private string PortName;

        public AccessHomePatrolForm(bool bWriteMode, string PortName)
        {
            this.bWriteMode = bWriteMode;
            this.PortName = PortName;
        }

        /// <summary>
        /// In each mode the message and weight arrays have the same length (10 for writing, 9 for
        /// reading), so a stage index is valid in both. The weights add up to 100
        /// (3+10+2+1+2+1+1+20+60+0 and 5+1+1+1+1+1+10+80+0), which matches the progress bar's
        /// default maximum. The final Complete stage has weight 0.
        /// </summary>
        protected override void Setup()
        {
            base.Text = "UBC126AT SS";

            int[]    Percentages;
            string[] Messages;
            if ( bWriteMode ) {
                Messages = new string[]
        {
            "Connecting  to Scanner",
            "Erasing Memory",
            "Writing to Scanner",
            "Writing to Scanner",
            "Writing to Scanner",
            "Writing to Scanner",
            "Writing to Scanner",
            "Writing to Scanner",
            "Writing to Scanner",
            "Complete",
        };
                Percentages = new int[]
        {
             3, 10,  2,  1,  2,  1,  1, 20, 60, 0,
        };
                szId_Complete = SntlMsgId.CompleteWritingToTarget;
                szId_Failure = SntlMsgId.FailureWriteToTarget;
                szId_Cancel = SntlMsgId.ConfirmRestoreSetting;
            }
            else
            {
                Messages = new string[]
        {
            "Connecting  to Scanner",
            "Reading from Scanner",
            "Reading from Scanner",
            "Reading from Scanner",
            "Reading from Scanner",
            "Reading from Scanner",
            "Reading from Scanner",
            "Reading from Scanner",
            "Complete",
        };
                Percentages = new int[]
        {
             5,  1,  1,  1,  1,  1, 10, 80, 0,
        };
                szId_Complete = SntlMsgId.CompleteReadingFormTarget;
                szId_Failure = SntlMsgId.FailureReadingFormTarget;
                szId_Cancel = SntlMsgId.ConfirmRestoreSetting;
            }
            // The lists are cleared first, so a repeated Setup replaces the stages instead of
            // appending to them.
            ProgressMessages.Clear();
            ProgressMessages.AddRange(Messages);
            ProgressPercentages.Clear();
            ProgressPercentages.AddRange(Percentages);
        }
        public override void AsynchronizeMain(BackgroundWorker Worker, DoWorkEventArgs Event)
        {
            Remote Target = null;
            try
            {
                int Stage = 0;

                // Stage 0 is shown before the port opens, so its text is visible while the
                // connection is being made.
                Worker.ReportProgress(0, new Report(Stage++));

                Target = new Remote();
                Target.Open(PortName);
                Target.dummy();
                string modelname = Target.GetModelName();
                // An empty model name is reported as no response, and any name other than
                // DEFINE.BuyerName is rejected with the received name shown in brackets.
                if (string.IsNullOrEmpty(modelname))
                {
                    throw new ApplicationException(SentinelMessage.GetMessage(SntlMsgId.RemoteNoResponse));
                }
                if (modelname != DEFINE.BuyerName)
                {
                    throw new ApplicationException(SentinelMessage.GetMessage(SntlMsgId.RemoteInvalidModel) + "(" + modelname + ")");
                }
                Target.GetVersion();
                Target.Command("EPG", true);
                Target.Command("EPG", true);
                Target.Command("PRG", true);
                // Re-reports stage 0 after the handshake; the Database routines drive the stages
                // after it.
                Worker.ReportProgress(0, new Report(0));

                if (this.bWriteMode)
                {
                    Database.WriteToTarget(Worker, Event, Target);
                }
                else
                {
                    Database.ReadFromTarget(Worker, Event, Target);
                    // Set only after a read completes without throwing.
                    this.bInitialRequest = true;
                }
                Target.Command("EPG", true);
                Target.Close();
            }
            catch (Exception e)
            {
                // Storing the message as a string Result means the completion handler sees e.Error
                // as null and shows this text with the failure id.
                Event.Result = e.Message;
            }
            finally
            {
                // Covers the exception path, where the Close inside the try block was never
                // reached.
                if (Target != null) Target.Close();
            }
        }

    }

}
