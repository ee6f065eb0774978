/*
 * Talks to the scanner over a serial port at 115200 baud, 8N1, one command per line. Open must be
 * called before any other method except Close. Each Command call writes the command, reads one
 * reply line and checks it against the command name. It throws ApplicationException when there is
 * no reply, the reply is ERR, the reply names another command or an expected OK is missing.
 */
using System;
using System.IO.Ports;

namespace Calvelin.Scaner.SS
{
    /// <summary>
    /// The link to the scanner: one command line and one answer line, each ended by CR
    /// </summary>
    public class Remote
    {
        private SerialPort Port;

        public void Open(string PortName)
        {
            Port = new SerialPort(PortName, 115200, Parity.None, 8, StopBits.One);
            Port.NewLine = "\r";
            Port.WriteTimeout = 1000;
            Port.Open();
        }

        public void Close()
        {
            if (Port != null)
            {
                Port.Close();
                Port = null;
            }
        }

        /// <summary>
        /// Sends a bare CR, waits up to 300 ms for any reply, then drops whatever arrived, so later
        /// reads start from an empty buffer.
        /// </summary>
        public void dummy()
        {
            Port.Write("\r");
            try
            {
                Port.ReadTimeout = 300;
                Port.ReadLine();
            }
            catch (TimeoutException)
            {
            }
            Port.DiscardInBuffer();
        }

        public string GetModelName()
        {
            try
            {
                // Skips the four-character prefix "MDL," to leave only the model text; any command
                // failure yields null instead of an exception.
                return Command("MDL", false).Substring(4);
            }
            catch (ApplicationException)
            {
                return null;
            }
        }

        public string GetVersion()
        {
            return Command("VER", false).Substring(4);
        }

        public string Command(string cmd, bool bCheckOK)
        {
            return Command(cmd, bCheckOK, true, 1000);
        }

        public string Command(string cmd, bool bCheckOK, bool bRetry, int timeoutMs)
        {
            string answer = null;
            Port.ReadTimeout = timeoutMs;
            // With bRetry the command is sent at most twice; the loop ends as soon as a line is
            // read, so a reply to the first send means no second send.
            for (int i = 0; answer == null && i < (bRetry ? 2 : 1); i++)
            {
                Port.Write(cmd + "\r");
                try
                {
                    answer = Port.ReadLine();
                }
                catch (TimeoutException)
                {
                }
            }
            if (answer == null)
            {
                throw new ApplicationException(SentinelMessage.GetMessage(SntlMsgId.RemoteNoResponse));
            }
            if (answer == "ERR")
            {
                throw new ApplicationException(SentinelMessage.GetMessage(SntlMsgId.RemoteErrorResponse) + "(" + cmd + ")");
            }
            // Only the part before the first comma is compared, so the command "CIN,5" accepts a
            // reply such as "CIN,..." and rejects "VER,...".
            string name = cmd.Split(',')[0];
            if (answer.Split(',')[0] != name)
            {
                throw new ApplicationException(SentinelMessage.GetMessage(SntlMsgId.RemoteInvalidResponse) + "(" + answer + ")");
            }
            // When OK is required the whole reply must match exactly, e.g. "CIN,OK"; any other
            // reply with the right name throws.
            if (bCheckOK && answer != name + ",OK")
            {
                throw new ApplicationException(SentinelMessage.GetMessage(SntlMsgId.RemoteNgResponse) + "(" + answer + ")");
            }
            return answer;
        }
    }
}
