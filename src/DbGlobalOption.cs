/*
 * Holds five single-value global settings. Through the base file methods they share one file line
 * under a single tag. Each setting goes to and from the scanner as its own command, paired by
 * position with Commands.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Calvelin.Scaner.SS
{
	/// <summary>
	/// Global settings
	/// </summary>
	public class DbGlobalOption : ParamDb_Node
	{
		public LcdContrastItem LcdContrast;
		public VolumeItem Volume;
		public SquelchItem Squelch;
		public PriorityScanItem PriorityScan;
		public BatteryChargeItem BatteryCharge;

		// the scanner's command of each FileItems[i]
		static readonly string[] Commands = { "CNT", "VOL", "SQL", "PRI", "BSV" };

		public DbGlobalOption(ParamDb_Node parent)
			: base(parent)
		{
			Sdbn_Level = SDBN_LEVEL.Root;
			LcdContrast = new LcdContrastItem(this);
			Volume = new VolumeItem(this);
			Squelch = new SquelchItem(this);
			PriorityScan = new PriorityScanItem(this);
			BatteryCharge = new BatteryChargeItem(this);
			CommandTag = "GlobalOption";
			// Commands[i] pairs with FileItems[i] (CNT with LcdContrast, VOL with Volume, and so
			// on), so this order must match the order of Commands.
			FileItems = new ItemClass[] { LcdContrast, Volume, Squelch, PriorityScan, BatteryCharge };
		}

		public override List<string> GetFileItemTags()
		{
			List<string> TagList = new List<string>();
			TagList.Add(CommandTag);
			return TagList;
		}

		public override void WriteToTarget(BackgroundWorker worker, DoWorkEventArgs e, Remote rmt)
		{
			// Makes one exchange per setting. The loop follows Commands, so FileItems must hold at
			// least that many items.
			for (int i = 0; i < Commands.Length; i++)
			{
				SioCommand = Commands[i];
				SioItems = new ItemClass[] { FileItems[i] };
				base.WriteToTarget(worker, e, rmt);
			}
		}

		public override void ReadFromTarget(BackgroundWorker worker, DoWorkEventArgs e, Remote rmt)
		{
			for (int i = 0; i < Commands.Length; i++)
			{
				ReceiveFromTarget(rmt, Commands[i], new ItemClass[] { FileItems[i] });
			}
		}
	}
}
