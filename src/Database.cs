/*
 * Holds the scanner settings as a fixed set of root nodes and moves them between a tab-separated
 * text file and the target device. FrequencyItem is one such value: an unsigned integer frequency.
 * It is shown as millions with four decimals, stored in files as the raw integer and exchanged
 * with the device in units of 100. Database builds the roots in Clear. Load, Save, WriteToTarget
 * and ReadFromTarget all walk RootNodes in the same order and hand each node's work to that node's
 * own file or device method.
 */
using BC125AT_SS;
using System;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;

namespace Calvelin.Scaner.SS
{
	//----------------------------------------------------------
	// Frequency Input Item (Toneless)
	//----------------------------------------------------------
	public class FrequencyItem : ItemClass
	{
		/// <summary>
		/// The frequency as an integer: GUI text divides it by 1,000,000 and device text divides it
		/// by 100.
		/// </summary>
		protected uint Frequency;
		/// <summary>
		/// When true, zero passes FrequencyLib.IsValidated in FromGui and IsValidated;
		/// DbSearchLockoutList's own checks pass false instead.
		/// </summary>
		public bool Accept0MHz { get; set; }

		public FrequencyItem(ParamDb_Node owner)
			: this(owner, false)
		{
		}

		public FrequencyItem(ParamDb_Node owner, bool bAccept0MHz)
			: base(owner)
		{
			ItemType = ItemType.Input;
			TitleName = "Frequency";
			Accept0MHz = bAccept0MHz;
		}

		internal uint Value
		{
			get { return Frequency; }
			set { Frequency = value; }
		}

		public override string ToString()
		{
			// For 162550000, Mhz = 162 and Fraction = 550000 / 100 = 5500, giving "162.5500"; the
			// integer's last two digits are dropped.
			uint Mhz = Frequency / 1000000;
			uint Fraction = (Frequency % 1000000) / 100;
			return string.Format("{0:D}.{1:D4}", Mhz, Fraction);
		}

		public override string ToFileString()
		{
			return Frequency.ToString();
		}

		/// <summary>
		/// Null, empty or unparsable text all leave Frequency at 0, so a bad field does not throw.
		/// </summary>
		public override void FromFile(string sz)
		{
			if (string.IsNullOrEmpty(sz))
			{
				sz = "0";
			}

			uint temp;
			if (uint.TryParse(sz, out temp))
			{
				Frequency = temp;
			}
			else
			{
				Frequency = 0;
			}
		}

		public override string ToRmtString()
		{
			// Drops the last two digits and pads to eight, so 162550000 becomes "01625500";
			// FromRmt multiplies back by 100.
			return (Frequency / 100).ToString("D8");
		}

		public override void FromRmt(string a)
		{
			uint t;
			if (uint.TryParse(a, out t))
			{
				Frequency = t * 100;
			}
			else
			{
				Frequency = 0u;
			}
		}

		/// <summary>
		/// Parses the same way as FromFile but returns the value instead of storing it, giving 0 on
		/// empty or bad input.
		/// </summary>
		protected uint Parse(string sz)
		{
			uint r = 0;
			if (string.IsNullOrEmpty(sz))
			{
				sz = "0";
			}

			uint temp;
			if (uint.TryParse(sz, out temp))
			{
				r = temp;
			}
			return r;
		}

		/// <summary>
		/// Returns true for any valid entry even when the value is unchanged, and marks the owner
		/// modified only on an actual change; unparsable or invalid text returns false and leaves
		/// Frequency as it was.
		/// </summary>
		public override bool FromGui(string sz)
		{
			decimal mhz;

			if (decimal.TryParse(sz, out mhz))
			{
				uint freq = FrequencyLib.ToUInt32(mhz);
				if (FrequencyLib.IsValidated(freq, Accept0MHz))
				{
					if (Frequency != freq)
					{
						Frequency = freq;
						owner.Modified = true;
					}

					return true;
				}
			}
			return false;
		}

		public override int GetWidth()
		{
			return 9;
		}

		public override bool IsValidated(string data)
		{
			// Shows the invalid-frequency message as a side effect whenever the check fails.
			var ret = FrequencyLib.IsValidated(data, Accept0MHz);
			if (!ret)
			{
				SentinelMessage.Show(SntlMsgId.InvalidFrequency);
			}

			return ret;
		}

		public override int Compare(ItemClass item)
		{
			// Sort order: a non-FrequencyItem counts as smaller than this item, inactive items
			// come before active ones and equal each other, and active items order by Value.
			FrequencyItem obj = item as FrequencyItem;

			if (obj == null)
				return 1;

			bool thisActive = IsActive();
			bool targetActive = obj.IsActive();

			if (!thisActive && !targetActive)
				return 0;

			if (thisActive == false)
				return -1;

			if (targetActive == false)
				return 1;

			if (Value > obj.Value)
			{
				return 1;
			}
			else if (Value < obj.Value)
			{
				return -1;
			}
			else
			{
				return 0;
			}
		}

	}
	//----------------------------------------------------------
	// Database
	//----------------------------------------------------------
	public static class Database
	{
		/// <summary>
		/// Assigned only by Clear; its order sets the order of records in a saved file and of nodes
		/// sent to or read from the target.
		/// </summary>
		public static ParamDb_Node[] RootNodes;

		public static ChannelDb ChannelDatabase;
		public static DbGlobalOption GlobalOption;

		// Service Search
		public static DbServiceSearch ServiceSearch;

		// Custom Search
		public static DbCustomSearch CustomSearch;
		
		// Close Call
		public static DbCloseCall CloseCall;

		// 通常サーチ
		public static DbSearchOption GeneralSearch;

		// サーチ・ロックアウト周波数
		public static DbSearchLockoutList SearchLockouts;

		public static void Clear()
		{
			// Replaces every node with a new empty one, so references held to the old nodes no
			// longer reach Database.
			ChannelDatabase = new ChannelDb();
			GlobalOption = new DbGlobalOption(null);
			ServiceSearch = new DbServiceSearch(null);
			CustomSearch = new DbCustomSearch(null);
			CloseCall = new DbCloseCall(null);
			GeneralSearch = new DbSearchOption(null);
			SearchLockouts = new DbSearchLockoutList(null);
			RootNodes = new ParamDb_Node[] {
				GlobalOption,
				ServiceSearch,
				CustomSearch,
				CloseCall,
				GeneralSearch,
				SearchLockouts,
				ChannelDatabase
			};
		}

		public static void Load(string FileName)
		{
			Clear();

			StreamReader hFile = null;
			try
			{
				hFile = new StreamReader(FileName);

				// コマンドタグリストを作る
				List<List<string>> TagList = new List<List<string>>();
				foreach (var r in RootNodes)
				{
					TagList.Add(r.GetFileItemTags());
				}

				string szRecord;
				while ((szRecord = hFile.ReadLine()) != null)
				{
					// Split always yields at least one field, so Parameter[0] holds the record tag
					// even on a blank line.
					string[] Parameter = szRecord.Split('\t');
					// A tag goes to every root whose list contains it, not just the first; lines
					// with unknown tags are skipped.
					for (int i = 0; i < TagList.Count; i++)
					{
						var cmdTags = TagList[i];
						if (cmdTags != null && cmdTags.IndexOf(Parameter[0]) >= 0)
						{
							RootNodes[i].ReadFile(Parameter[0], Parameter);
						}
					}
				}
			}
			catch (System.Exception e)
			{
				// Any failure, including one inside a node's parser, surfaces as
				// ApplicationException carrying the original message.
				throw new ApplicationException(e.Message);
			}
			finally
			{
				if (hFile != null)
				{
					hFile.Close();
				}
			}
		}

		public static void Save(string FileName)
		{
			StreamWriter hFile = null;
			try
			{
				// Passing false overwrites an existing file rather than appending.
				hFile = new StreamWriter(FileName, false);

				foreach (var r in RootNodes)
				{
					r.WriteFile(hFile);
					// Each node is marked saved right after its own records are written; if a
					// later node throws, the earlier ones stay cleared.
					r.Modified = false;
				}
			}
			catch (System.Exception e)
			{
				throw new ApplicationException(e.Message);
			}
			finally
			{
				if (hFile != null)
				{
					hFile.Close();
				}
			}
		}

		public static void WriteToTarget(BackgroundWorker Worker, DoWorkEventArgs Event, Remote rmt)
		{
			// Progress steps run 1 for the clear command, 2 to 8 for the seven roots, and 9 at the
			// end.
			int p = 1;

			// Clear Channels
			Worker.ReportProgress(0, new Report(p++));
			rmt.Command("CLR", true, false, 30000);

			foreach (var r in RootNodes)
			{
				// Cancellation is checked only between roots, so a cancelled run leaves the target
				// cleared and holding only the nodes sent so far.
				if (Worker.CancellationPending)
				{
					Event.Cancel = true;
					return;
				}

				Worker.ReportProgress(0, new Report(p++));
				r.WriteToTarget(Worker, Event, rmt);
			}

			Worker.ReportProgress(0, new Report(p));
		}

		public static void ReadFromTarget(BackgroundWorker Worker, DoWorkEventArgs Event, Remote rmt)
		{
			int p = 1;

			// Existing data is discarded first, so a cancelled read leaves a partly filled fresh
			// database; progress steps run 1 to 7, then 8.
			Clear();

			foreach (var r in RootNodes)
			{
				if (Worker.CancellationPending)
				{
					Event.Cancel = true;
					return;
				}

				Worker.ReportProgress(0, new Report(p++));
				r.ReadFromTarget(Worker, Event, rmt);
			}

			Worker.ReportProgress(0, new Report(p));
		}

		public static bool IsModified()
		{
			foreach (var r in RootNodes)
			{
				if (r.Modified)
				{
					return true;
				}
			}
			return false;
		}

		public static void ClearModified()
		{
			foreach (var r in RootNodes)
			{
				r.Modified = false;
			}
		}

		public static void SetModified()
		{
			foreach (var r in RootNodes)
			{
				r.Modified = true;
			}
		}

	}
}
