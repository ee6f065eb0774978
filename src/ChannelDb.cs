/*
 * Holds the scanner's channel memory as a tree: a root node with one node per bank, and each bank
 * owning its own channels. The root's constructor builds every bank, and each bank builds its
 * channels with one-based numbers that run on across banks. Files are written as a bank line
 * followed by its channel lines, and are read back by counting each tag in the order it arrives.
 * Talking to the scanner first sends or reads the bank statuses with one command. It then walks
 * every channel by flat index through GetChannel, reporting progress and stopping if the worker is
 * cancelled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

namespace Calvelin.Scaner.SS
{
	/// <summary>
	/// Channels: DEFINE.NumberOfScanBanks banks of DEFINE.NumberOfChannelsPerBank channels
	/// </summary>
	public class ChannelDb : ParamDb_Node
	{
		public List<hpdbConventional> BankList = new List<hpdbConventional>();
		/// <summary>
		/// The checklist's entries are the banks' own Status objects, so ticking a bank in the list
		/// changes that bank's status.
		/// </summary>
		public CheckBoxListItem BankStatus;
		/// <summary>
		/// These count the bank lines and channel lines taken from a file so far. They only grow,
		/// and each one picks the next node to fill.
		/// </summary>
		private int BanksRead;
		private int ChannelsRead;

		public ChannelDb()
			: base(null)
		{
			Sdbn_Level = SDBN_LEVEL.Root;
			BankStatus = new CheckBoxListItem(this);
			BankStatus.TitleName = "Scan Banks";
			BankStatus.bands = new CheckBoxItem[DEFINE.NumberOfScanBanks];
			for (int i = 0; i < DEFINE.NumberOfScanBanks; i++)
			{
				BankList.Add(new hpdbConventional(this, i + 1));
				// This stores the same Status object, not a new one, which is what ties the
				// checklist to the bank.
				BankStatus.bands[i] = BankList[i].Status;
			}
			SioCommand = "SCG";
			SioItems = new ItemClass[] { BankStatus };
		}

		public hpdbCFrequency GetChannel(int i)
		{
			// Maps a flat zero-based index to a bank and a position. For example, with 10 channels
			// per bank, index 23 gives BankList[2].ChannelList[3]. Callers pass indices up to
			// NumberOfScanChannels - 1, so that count must not exceed the number of banks times
			// the channels per bank.
			return BankList[i / DEFINE.NumberOfChannelsPerBank].ChannelList[i % DEFINE.NumberOfChannelsPerBank];
		}

		public override List<string> GetFileItemTags()
		{
			List<string> TagList = new List<string>();
			// Both tags are routed to this node, so ReadFile sees every bank line and every
			// channel line.
			TagList.Add(hpdbConventional.Tag);
			TagList.Add(hpdbCFrequency.Tag);
			return TagList;
		}

		// banks and channels are read in the order they were written
		public override void ReadFile(string CmdTag, string[] Parameter)
		{
			// Each tag has its own counter, so bank and channel lines may interleave the way
			// WriteFile produces them. Lines beyond the counts are ignored.
			if (CmdTag == hpdbConventional.Tag && BanksRead < DEFINE.NumberOfScanBanks)
			{
				BankList[BanksRead++].ReadFile(CmdTag, Parameter);
			}
			else if (CmdTag == hpdbCFrequency.Tag && ChannelsRead < DEFINE.NumberOfScanChannels)
			{
				GetChannel(ChannelsRead++).ReadFile(CmdTag, Parameter);
			}
		}

		public override void WriteFile(StreamWriter hFile)
		{
			foreach (hpdbConventional bank in BankList)
			{
				bank.WriteFile(hFile);
			}
		}

		public override void WriteToTarget(BackgroundWorker worker, DoWorkEventArgs e, Remote rmt)
		{
			base.WriteToTarget(worker, e, rmt);
			// The base call sends SCG with the bank checklist before any channel is sent.
			ForEachChannel(worker, e, channel => channel.WriteToTarget(worker, e, rmt));
		}

		public override void ReadFromTarget(BackgroundWorker worker, DoWorkEventArgs e, Remote rmt)
		{
			base.ReadFromTarget(worker, e, rmt);
			ForEachChannel(worker, e, channel => channel.ReadFromTarget(worker, e, rmt));
		}

		private void ForEachChannel(BackgroundWorker worker, DoWorkEventArgs e, Action<hpdbCFrequency> access)
		{
			// Cancellation is checked before each channel, so a channel that has already started
			// is finished first. Progress is an integer percent: with 500 channels, finishing
			// index 249 reports 250 * 100 / 500 = 50, and the last channel reports 100.
			for (int i = 0; i < DEFINE.NumberOfScanChannels; i++)
			{
				if (worker.CancellationPending)
				{
					e.Cancel = true;
					return;
				}
				access(GetChannel(i));
				worker.ReportProgress((i + 1) * 100 / DEFINE.NumberOfScanChannels);
			}
		}
	}

	/// <summary>
	/// A bank of channels
	/// </summary>
	public class hpdbConventional : ParamDb_Node
	{
		public const string Tag = "Conventional";
		public List<hpdbCFrequency> ChannelList = new List<hpdbCFrequency>();
		public BankStatusItem Status;

		public hpdbConventional(ParamDb_Node parent, int bank)
			: base(parent)
		{
			Sdbn_Level = SDBN_LEVEL.System;
			Status = new BankStatusItem(this);
			Status.TitleName = "Bank " + bank;
			for (int i = 1; i <= DEFINE.NumberOfChannelsPerBank; i++)
			{
				// Channel numbers continue across banks. For example, bank 3 with 10 channels per
				// bank numbers its channels 21 to 30.
				ChannelList.Add(new hpdbCFrequency(this, (bank - 1) * DEFINE.NumberOfChannelsPerBank + i));
			}
			CommandTag = Tag;
			FileItems = new ItemClass[] { Status };
		}

		public override void WriteFile(StreamWriter hFile)
		{
			// Writes the bank's own line (its tag and status), then one line per channel. This is
			// the order that ChannelDb.ReadFile's counters expect.
			base.WriteFile(hFile);
			foreach (hpdbCFrequency channel in ChannelList)
			{
				channel.WriteFile(hFile);
			}
		}
	}

	/// <summary>
	/// A channel
	/// </summary>
	public class hpdbCFrequency : ParamDb_Node
	{
		public const string Tag = "C-Freq";
		public IdItem Id;
		public FrequencyItem Frequency;
		public ModulationItem Modulation;
		public CtcssDcsItem CtcssDcs;
		public DelayItem Delay;
		public LockoutItem Lockout;
		public PriorityChannelItem PriChannel;

		public hpdbCFrequency(ParamDb_Node parent, int index)
			: base(parent)
		{
			Sdbn_Level = SDBN_LEVEL.Channel;
			Id = new IdItem(this);
			// Id carries the one-based global number. It is first in both item lists, so it sits
			// right after the command in remote writes and reads.
			Id.Value = index;
			NameTag = new NameTag(this, NameDblLevel.None);
			Frequency = new FrequencyItem(this, true);
			Modulation = new ModulationItem(this);
			CtcssDcs = new CtcssDcsItem(this);
			Delay = new DelayItem(this);
			Lockout = new LockoutItem(this);
			PriChannel = new PriorityChannelItem(this);
			CommandTag = Tag;
			SioCommand = "CIN";
			// File and remote share one array, so fields come in the same order on a file line as
			// in a CIN command.
			FileItems = SioItems = new ItemClass[] { Id, NameTag, Frequency, Modulation, CtcssDcs, Delay, Lockout, PriChannel };
		}

		public override void WriteToTarget(BackgroundWorker worker, DoWorkEventArgs e, Remote rmt)
		{
			// CLR has emptied the channels without a frequency
			if (Frequency.Value != 0)
			{
				base.WriteToTarget(worker, e, rmt);
			}
		}

		public override void ReadFromTarget(BackgroundWorker worker, DoWorkEventArgs e, Remote rmt)
		{
			// Asks for one channel by number, sending "CIN," plus the id. The answer's fields
			// after the command fill the items in order, starting with Id.
			ReceiveFromTarget(rmt, SioCommand + "," + Id.ToRmtString(), SioItems);
		}

		public override bool CheckDuplicationNameTag(string name, bool bExceptMe)
		{
			// Looks for the name only within this channel's own bank. When bExceptMe is set, this
			// channel is skipped so it doesn't match its own name. The parent must be a
			// hpdbConventional for the cast to work.
			foreach (hpdbCFrequency channel in ((hpdbConventional)Parent).ChannelList)
			{
				if ((channel != this || !bExceptMe) && channel.NameTag.ToString() == name)
				{
					return true;
				}
			}
			return false;
		}
	}
}
