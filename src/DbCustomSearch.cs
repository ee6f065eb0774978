/*
 * Keeps the custom search ranges: a checklist of which ranges are on, plus a lower and an upper
 * frequency per range, with defaults taken from a table of limit pairs. The node reads and writes
 * one file line per range by swapping FileItems to that range's row before calling the base. It
 * talks to the scanner with CSG for the checklist and with CSP plus a range number for each pair
 * of limits.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

namespace Calvelin.Scaner.SS
{
	/// <summary>
	/// Custom Search
	/// </summary>
	public class DbCustomSearch : ParamDb_Node
	{
		// the scanner's default lower and upper limits (Hz)
		static readonly uint[] DefaultLimits = {
			 25000000,  27995000,  28000000,  29695000,  29700000,  49995000,  50000000,  53995000,
			108000000, 136975000, 137000000, 143995000, 144000000, 147995000, 225000000, 379975000,
			400000000, 512000000, 806000000, 956000000,
		};

		public FrequencyItem[] Lower = new FrequencyItem[DEFINE.NumberOfCustomRanges];
		public FrequencyItem[] Upper = new FrequencyItem[DEFINE.NumberOfCustomRanges];
		public CheckBoxListItem Ranges;
		private int RangesRead;

		public DbCustomSearch(ParamDb_Node parent)
			: base(parent)
		{
			Sdbn_Level = SDBN_LEVEL.Root;
			Ranges = new CheckBoxListItem(this);
			Ranges.TitleName = "Custom Search";
			Ranges.bands = new CheckBoxItem[DEFINE.NumberOfCustomRanges];
			for (int i = 0; i < DEFINE.NumberOfCustomRanges; i++)
			{
				Ranges.bands[i] = new BankStatusItem(this);
				Ranges.bands[i].TitleName = "Custom " + (i + 1);
				Lower[i] = new FrequencyItem(this);
				Lower[i].TitleName = "Lower";
				// Range i takes table entries 2i and 2i+1, so range 0 starts as 25000000 to
				// 27995000 Hz. The table therefore needs two entries per range.
				Lower[i].Value = DefaultLimits[i * 2];
				Upper[i] = new FrequencyItem(this);
				Upper[i].TitleName = "Upper";
				Upper[i].Value = DefaultLimits[i * 2 + 1];
			}
			CommandTag = "CustomSearch";
		}

		public ItemClass[] GetRange(int i)
		{
			return new ItemClass[] { Lower[i], Upper[i] };
		}

		public override List<string> GetFileItemTags()
		{
			List<string> TagList = new List<string>();
			// Every range line carries this same tag. The range a line fills comes from
			// RangesRead, not from the line itself.
			TagList.Add(CommandTag);
			return TagList;
		}

		// one line a range: its status, lower and upper; a range's index comes from its place
		private ItemClass[] FileRow(int i)
		{
			return new ItemClass[] { Ranges.bands[i], Lower[i], Upper[i] };
		}

		public override void ReadFile(string CmdTag, string[] Parameter)
		{
			// Lines after the last range are ignored.
			if (RangesRead < DEFINE.NumberOfCustomRanges)
			{
				FileItems = FileRow(RangesRead++);
				base.ReadFile(CmdTag, Parameter);
			}
		}

		public override void WriteFile(StreamWriter hFile)
		{
			for (int i = 0; i < DEFINE.NumberOfCustomRanges; i++)
			{
				FileItems = FileRow(i);
				base.WriteFile(hFile);
			}
		}

		public override void WriteToTarget(BackgroundWorker worker, DoWorkEventArgs e, Remote rmt)
		{
			// SioCommand and SioItems are reassigned before each send because the base builds the
			// command from them. After the loop they hold the last range.
			SioCommand = "CSG";
			SioItems = new ItemClass[] { Ranges };
			base.WriteToTarget(worker, e, rmt);
			for (int i = 0; i < DEFINE.NumberOfCustomRanges; i++)
			{
				// The range number is one-based and is part of the command, so the base sends
				// "CSP,1" followed by the lower and upper limits.
				SioCommand = "CSP," + (i + 1);
				SioItems = GetRange(i);
				base.WriteToTarget(worker, e, rmt);
			}
		}

		public override void ReadFromTarget(BackgroundWorker worker, DoWorkEventArgs e, Remote rmt)
		{
			ReceiveFromTarget(rmt, "CSG", new ItemClass[] { Ranges });
			for (int i = 0; i < DEFINE.NumberOfCustomRanges; i++)
			{
				// The first answer field after the command goes into Reserve, so Lower and Upper
				// take the second and third fields.
				ReceiveFromTarget(rmt, "CSP," + (i + 1), new ItemClass[] { Reserve, Lower[i], Upper[i] });
			}
		}
	}
}
