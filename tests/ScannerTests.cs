/*
 * Runs the program's serial jobs against a Python scanner script that serves a link in a temporary
 * folder. Each test instance gets its own folder and script process, started in the constructor
 * and removed in Dispose. Run calls a job's AsynchronizeMain directly on the test thread, records
 * the stages it reports and returns its DoWork result; the tests treat null as success and a
 * message text as failure. The tests cover a full write then read of the settings, the serial port
 * search, and the errors Remote reports.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Calvelin.Scaner.SS;
using Xunit;

namespace UBC126AT_SS.Tests
{
    // Runs the program's serial jobs against the stand-in scanner of stubs/ on a temporary link
    public class ScannerTests : IDisposable
    {
        /// <summary>
        /// A random name keeps each instance's folder, and so its link, separate from every other
        /// run.
        /// </summary>
        readonly string Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        readonly string Link;
        Process StandIn;

        public ScannerTests()
        {
            Directory.CreateDirectory(Folder);
            Link = Path.Combine(Folder, "ttyUSB0");
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binary's folder until stubs/scanner.py is found. TrimEnd is
            // needed because BaseDirectory ends with a separator, and GetDirectoryName of "a/b/"
            // returns "a/b", so without it the loop would never move up.
            while (!File.Exists(Path.Combine(dir, "stubs", "scanner.py")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            }
            // The script path and the link path go to python3 as two arguments.
            StandIn = Start(Path.Combine(dir, "stubs", "scanner.py") + " " + Link);
        }

        Process Start(string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo("python3", arguments);
            // UseShellExecute must be false for standard output to be redirected.
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            Process process = Process.Start(info);
            // The empty handler and BeginOutputReadLine keep reading the child's output, so the
            // child cannot block on a full pipe.
            process.OutputDataReceived += delegate { };
            process.BeginOutputReadLine();
            // Polls up to 100 × 50 ms, about 5 s, for the link to appear, and returns the process
            // even if it never does.
            for (int i = 0; i < 100 && !File.Exists(Link); i++)
            {
                Thread.Sleep(50);
            }
            return process;
        }

        public void Dispose()
        {
            // The process is killed and waited for before the folder is deleted recursively, so
            // nothing is still holding the link.
            StandIn.Kill();
            StandIn.WaitForExit();
            Directory.Delete(Folder, true);
        }

        // the stages that the job reported
        readonly List<int> Stages = new List<int>();

        /// <summary>
        /// Calling AsynchronizeMain instead of RunWorkerAsync runs the job on this thread, so
        /// e.Result is final once the call returns; only progress states that are Report objects
        /// are recorded.
        /// </summary>
        object Run(ProgressBox form)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.ProgressChanged += (sender, progress) => { if (progress.UserState is Report) Stages.Add(((Report)progress.UserState).Stage); };
            DoWorkEventArgs e = new DoWorkEventArgs(null);
            form.AsynchronizeMain(worker, e);
            return e.Result;
        }

        [Fact]
        public void WriteThenReadGivesBackEveryKindOfNode()
        {
            // Sets a value that differs from its cleared state for each kind of node, including
            // settings, bands, range limits, close call options, lockouts, bank status and channel
            // fields.
            Database.Clear();
            Database.GlobalOption.Squelch.FromGui("Level 9");
            Database.GlobalOption.BatteryCharge.FromGui("3 hours");
            Database.ServiceSearch.Services.bands[8].Value = false;
            Database.CustomSearch.Upper[9].FromGui("900.5");
            Database.CustomSearch.Ranges.bands[0].Value = false;
            Database.CloseCall.ccMode.FromGui("Pri");
            Database.CloseCall.ccBands.bands[0].Value = false;
            Database.GeneralSearch.Delay.FromGui("-5sec");
            Database.SearchLockouts.FrequenciesList.Add(new FrequencyItem(Database.SearchLockouts) { Value = 155000000 });
            Database.SearchLockouts.FrequenciesList.Add(new FrequencyItem(Database.SearchLockouts) { Value = 851012500 });
            Database.ChannelDatabase.BankList[6].Status.Value = false;
            hpdbCFrequency channel = Database.ChannelDatabase.GetChannel(321);
            channel.NameTag.FromGui("Marine 16");
            channel.Frequency.FromGui("156.8");
            channel.Modulation.FromGui("FM");
            channel.CtcssDcs.FromGui("CTCSS 100.0Hz");
            channel.Lockout.FromGui("L/O");
            channel.PriChannel.FromGui("P-Ch");

            // The form built with true writes the store to the scanner. Clear then empties the
            // local copy, so the read with false must bring every value back from the scanner
            // alone.
            Assert.Null(Run(new AccessHomePatrolForm(true, Link)));
            Database.Clear();
            AccessHomePatrolForm read = new AccessHomePatrolForm(false, Link);
            Assert.Null(Run(read));

            Assert.True(read.bInitialRequest);
            Assert.Equal("Level 9", Database.GlobalOption.Squelch.ToString());
            Assert.Equal("3 hours", Database.GlobalOption.BatteryCharge.ToString());
            Assert.False(Database.ServiceSearch.Services.bands[8].Value);
            // Band 7, the lower limit of range 9 and channel 320 sit next to edited entries and
            // check that the write did not spread to them.
            Assert.True(Database.ServiceSearch.Services.bands[7].Value);
            Assert.Equal("900.5000", Database.CustomSearch.Upper[9].ToString());
            Assert.Equal("806.0000", Database.CustomSearch.Lower[9].ToString());
            Assert.False(Database.CustomSearch.Ranges.bands[0].Value);
            Assert.Equal("Pri", Database.CloseCall.ccMode.ToString());
            Assert.False(Database.CloseCall.ccBands.bands[0].Value);
            Assert.Equal("-5sec", Database.GeneralSearch.Delay.ToString());
            Assert.Equal(new uint[] { 155000000, 851012500 }, Database.SearchLockouts.FrequenciesList.ConvertAll(f => f.Value));
            Assert.False(Database.ChannelDatabase.BankList[6].Status.Value);
            channel = Database.ChannelDatabase.GetChannel(321);
            Assert.Equal(new[] { "Marine 16", "156.8000", "FM", "CTCSS 100.0Hz", "L/O", "P-Ch" },
                new[] { channel.NameTag.ToString(), channel.Frequency.ToString(), channel.Modulation.ToString(),
                    channel.CtcssDcs.ToString(), channel.Lockout.ToString(), channel.PriChannel.ToString() });
            Assert.Equal(0u, Database.ChannelDatabase.GetChannel(320).Frequency.Value);
        }

        [Fact]
        public void SearchSerialPortFindsTheScanner()
        {
            // The first candidate, ttyUSB9, does not exist, so the search has to pass over it and
            // settle on the link, reporting stages 0, 1 and 2.
            SearchSerialPortForm search = new SearchSerialPortForm(new[] { Path.Combine(Folder, "ttyUSB9"), Link });
            Assert.Null(Run(search));
            Assert.Equal(Link, search.PortName);
            Assert.Equal(new[] { 0, 1, 2 }, Stages);
        }

        [Fact]
        public void RemoteReportsRefusedAndUnansweredCommands()
        {
            Remote rmt = new Remote();
            rmt.Open(Link);
            rmt.dummy();
            Assert.Equal("UBC126AT", rmt.GetModelName());
            Assert.Equal("VOL,6", rmt.Command("VOL", false));
            // With true the command is treated as a setting; the scanner refuses it, and Remote
            // throws with a message that starts with the NG-response text, while the unknown XYZ
            // command gets the error-response text.
            Exception e = Assert.Throws<ApplicationException>(() => rmt.Command("VOL,3", true));
            Assert.StartsWith(SentinelMessage.GetMessage(SntlMsgId.RemoteNgResponse), e.Message);
            e = Assert.Throws<ApplicationException>(() => rmt.Command("XYZ", false));
            Assert.StartsWith(SentinelMessage.GetMessage(SntlMsgId.RemoteErrorResponse), e.Message);
            rmt.Close();
            // A second Close on a port that is already closed must not throw.
            rmt.Close();

            StandIn.Kill();
            StandIn.WaitForExit();
            // The old link is deleted so that the existence poll in Start waits for the new
            // symlink to the pseudo-terminal; the sleep keeps that terminal open for 30 s, and
            // Dispose later kills this process too.
            File.Delete(Link);
            // a port where nothing answers
            StandIn = Start("-c \"import os, sys, time; m, s = os.openpty(); os.symlink(os.ttyname(s), sys.argv[1]); time.sleep(30)\" " + Link);
            // When nothing answers, the read job does not throw; it returns the no-response
            // message as its result.
            Assert.Equal(SentinelMessage.GetMessage(SntlMsgId.RemoteNoResponse), Run(new AccessHomePatrolForm(false, Link)));
        }
    }
}
