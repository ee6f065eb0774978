using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;

using System.Windows.Forms;

namespace Calvelin.Scaner.SS
{
    public class SearchSerialPortForm : ProgressBox
    {
        public string PortName
        {
            get ; set;
        }

        private string[] PortNames;

        public SearchSerialPortForm(string[] PortNames)
        {
            PortName = null;
            this.PortNames = PortNames;
        }

        protected override void Setup()
        {
            base.Text = "UBC126AT SS";
            int[] Percentages;
            string[] Messages = new string[PortNames.Length+1];
            
            Percentages = new int[PortNames.Length+1];

            for (int i = 0; i < PortNames.Length; i++)
            {
                Messages[i] = "Checking " + PortNames[i];
                // This rounds 100/n in integer math. For 3 ports, 1000/3 gives 333, plus 5 gives
                // 338, divided by 10 gives 33.
                Percentages[i] = ((1000 / PortNames.Length)+5) / 10;
            }
            Messages[PortNames.Length] = "Complete";
            // The final "Complete" stage adds no progress.
            Percentages[PortNames.Length] = 0;
            szId_Complete = SntlMsgId.DetectedComPort;
            szId_Failure = SntlMsgId.DidntDetectComPort;
            szId_Cancel = SntlMsgId.ConfirmRestoreSetting;
            ProgressMessages.Clear();
            ProgressMessages.AddRange(Messages);
            ProgressPercentages.Clear();
            ProgressPercentages.AddRange(Percentages);
        }
        public override void AsynchronizeMain(BackgroundWorker Worker, DoWorkEventArgs Event)
        {
            Remote Target = null;
            int Stage = 0;
            string ModelName = null;
            
            Target = new Remote();

            foreach (string CurrentPortName in PortNames)
            {
                // One stage is reported per port, before that port is opened.
                Worker.ReportProgress(0, new Report(Stage++));
                try
                {
                    // This is reset for each port, so a model name read on an earlier port cannot
                    // match here.
                    ModelName = null;
                    if (Worker.CancellationPending)
                    {
                        Event.Cancel = true;
                        return;
                    }
                    Target.Open(CurrentPortName);
                    Target.dummy();
                    ModelName = Target.GetModelName();
                }
                catch (Exception)
                {
                	// do nothing
                }
                finally
                {
                    // The port is closed even when Open itself threw.
                    Target.Close();
                }
                if (ModelName == DEFINE.BuyerName)
                {
                    // On a match, progress jumps to the "Complete" stage.
                    Worker.ReportProgress(0, new Report(PortNames.Length));
                    PortName = CurrentPortName;
                    break;
                }
            }
            if (string.IsNullOrEmpty(PortName))
            {
                // A non-empty result is set only when no port matched.
                Event.Result = " "; 
            }
        }
    }

}
