/*
 * Shows a fixed-size modal progress dialog and runs a subclass's work on a BackgroundWorker
 * thread. When the form is first shown, the subclass's Setup fills the stage message and weight
 * lists, and then the worker starts and calls AsynchronizeMain. The worker reports progress in one
 * of two ways: a Report moves to a new stage and updates the label and the Cancel button, while a
 * bare percentage advances within the current stage. When the work ends, the dialog shows a
 * success or failure message chosen from the subclass's message ids and closes itself.
 */
using System.IO.Ports;
using System.Drawing.Drawing2D;

using System.Windows.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace Calvelin.Scaner.SS {
    /// <summary>
    /// A dialog with a message, a progress bar and a Cancel button, running AsynchronizeMain in a BackgroundWorker
    /// </summary>
    public abstract class ProgressBox : Form
    {
        /// <summary>
        /// One text per stage, indexed by Stage; it is used whenever a Report carries no message of
        /// its own.
        /// </summary>
        protected List<string> ProgressMessages = new List<string>();
        /// <summary>
        /// Weight of each stage in bar percent, indexed like ProgressMessages; weights that add up
        /// to the bar maximum fill the bar exactly.
        /// </summary>
        protected List<int> ProgressPercentages = new List<int>();
        /// <summary>
        /// Message ids for success, for failure and for the cancel confirmation; Setup must assign
        /// them before the worker starts.
        /// </summary>
        protected SntlMsgId szId_Complete;
        protected SntlMsgId szId_Failure;
        protected SntlMsgId szId_Cancel;
        /// <summary>
        /// A subclass can set this flag from the worker; this class never reads it.
        /// </summary>
        public bool bInitialRequest;

        private Label MessageLabel = new Label();
        private ProgressBar Bar = new ProgressBar();
        private Button AbortButton = new Button();
        private BackgroundWorker Worker = new BackgroundWorker();
        /// <summary>
        /// Index of the current stage, written only by the progress handler on the UI thread.
        /// </summary>
        private int Stage;

        protected ProgressBox()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            // With no title-bar close box, the completion handler's Close is what ends the dialog.
            ControlBox = false;
            ClientSize = new Size(380, 110);
            MessageLabel.SetBounds(12, 12, 356, 20);
            Bar.SetBounds(12, 40, 356, 22);
            AbortButton.SetBounds(288, 74, 80, 26);
            AbortButton.Text = "Cancel";
            AbortButton.Click += new EventHandler(Cancel_Click);
            Controls.AddRange(new Control[] { MessageLabel, Bar, AbortButton });

            Worker.WorkerReportsProgress = true;
            Worker.WorkerSupportsCancellation = true;
            // Passes the form's own worker so the subclass can report progress and set e.Result on
            // it.
            Worker.DoWork += delegate (object sender, DoWorkEventArgs e) { AsynchronizeMain(Worker, e); };
            Worker.ProgressChanged += new ProgressChangedEventHandler(Worker_ProgressChanged);
            Worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Worker_RunWorkerCompleted);
        }

        protected abstract void Setup();

        public abstract void AsynchronizeMain(BackgroundWorker Worker, DoWorkEventArgs Event);

        /// <summary>
        /// Setup runs before RunWorkerAsync so the stage lists and message ids are ready before the
        /// first progress event arrives.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Setup();
            Worker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the UI thread. A Report counts only the finished stages, while a plain
        /// percentage (null UserState) also adds that share of the current stage's weight. For
        /// example, with weights 3, 10, 2, a Report for stage 2 gives 13, and then
        /// ReportProgress(50) gives 13 + 2*50/100 = 14 using integer division.
        /// </summary>
        private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            Report report = e.UserState as Report;
            if (report != null)
            {
                Stage = report.Stage;
                // A null message falls back to the stage's text; a stage index past the end of the
                // list throws.
                MessageLabel.Text = report.Message ?? ProgressMessages[Stage];
                AbortButton.Enabled = report.bCancel;
            }
            int percent = 0;
            for (int i = 0; i < Stage; i++)
            {
                percent += ProgressPercentages[i];
            }
            if (report == null)
            {
                percent += ProgressPercentages[Stage] * e.ProgressPercentage / 100;
            }
            // Clamped so that weights summing above Bar.Maximum cannot set an out-of-range value.
            Bar.Value = Math.Min(percent, Bar.Maximum);
        }

        /// <summary>
        /// Cancellation is requested only after the user confirms; the worker still has to notice
        /// the request.
        /// </summary>
        private void Cancel_Click(object sender, EventArgs e)
        {
            if (SentinelMessage.Show(szId_Cancel) == DialogResult.Yes)
            {
                Worker.CancelAsync();
            }
        }

        /// <summary>
        /// An exception shows the failure message with its text, a cancelled run shows nothing, a
        /// string Result counts as failure text, and any other result counts as success. The dialog
        /// closes in every case.
        /// </summary>
        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                SentinelMessage.Show(szId_Failure, e.Error.Message);
            }
            else if (!e.Cancelled)
            {
                if (e.Result is string)
                {
                    SentinelMessage.Show(szId_Failure, (string)e.Result);
                }
                else
                {
                    SentinelMessage.Show(szId_Complete);
                }
            }
            Close();
        }
    }
}
