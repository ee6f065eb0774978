/*
 * Keeps the close-call settings and maps them to two file records and one device command. The file
 * splits them into a four-setting CloseCall record and a six-entry CloseCallBands record. The CLC
 * command carries all five items, with the bands placed before the hit-scan item. Each method sets
 * CommandTag/FileItems or SioCommand/SioItems just before calling the shared base logic, so those
 * fields only hold the layout of the latest call.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

namespace Calvelin.Scaner.SS
{
	/// <summary>
	/// Close Call
	/// </summary>
	public class DbCloseCall : ParamDb_Node
	{
		public CcModeItem ccMode;
		public CcAlertToneItem ccAlertTone;
		public CcAlertLightItem ccAlertLight;
		public CcHitScanItem ccHitScan;
		public CcBandsItem ccBands;

		public DbCloseCall(ParamDb_Node parent)
			: base(parent)
		{
            Sdbn_Level = SDBN_LEVEL.Root;
			ccMode = new CcModeItem(this);
			ccAlertTone = new CcAlertToneItem(this);
			ccAlertLight = new CcAlertLightItem(this);
			ccHitScan = new CcHitScanItem(this);
			ccBands = new CcBandsItem(this);
		}

		public override List<string> GetFileItemTags()
		{
			List<string> TagList = new List<string>();
			TagList.Add("CloseCall");
			TagList.Add("CloseCallBands");
			return TagList;
		}

		public override void ReadFile(string CmdTag, string[] Parameter)
		{
			// Cleared first, so a tag this switch does not handle leaves FileItems null rather
			// than holding the previous layout.
			FileItems = null;

			switch (CmdTag)
			{
				case "CloseCall":
					CommandTag = "CloseCall";
					FileItems = new ItemClass[] { ccMode, ccAlertTone, ccAlertLight, ccHitScan };
					base.ReadFile(CmdTag, Parameter);
					break;
				case "CloseCallBands":
					CommandTag = "CloseCallBands";
					// Requires ccBands.bands to hold at least six entries.
					FileItems = new ItemClass[] { ccBands.bands[0], ccBands.bands[1], ccBands.bands[2], ccBands.bands[3], ccBands.bands[4], ccBands.bands[5] };
					base.ReadFile(CmdTag, Parameter);
					break;
			}
		}

		public override void WriteFile(StreamWriter hFile)
		{
			CommandTag = "CloseCall";
			FileItems = new ItemClass[] { ccMode, ccAlertTone, ccAlertLight, ccHitScan };
			base.WriteFile(hFile);

			CommandTag = "CloseCallBands";
			FileItems = new ItemClass[] { ccBands.bands[0], ccBands.bands[1], ccBands.bands[2], ccBands.bands[3], ccBands.bands[4], ccBands.bands[5] };
			base.WriteFile(hFile);
		}

		public override void WriteToTarget(BackgroundWorker worker, DoWorkEventArgs e, Remote rmt)
		{
			SioCommand = "CLC";
			SioItems = new ItemClass[] { ccMode, ccAlertTone, ccAlertLight, ccBands, ccHitScan };

			base.WriteToTarget(worker, e, rmt);
		}

		public override void ReadFromTarget(BackgroundWorker worker, DoWorkEventArgs e, Remote rmt)
		{
			SioCommand = "CLC";
			SioItems = new ItemClass[] { ccMode, ccAlertTone, ccAlertLight, ccBands, ccHitScan };

			// Reads through ReceiveFromTarget directly, using the same item list as the write.
			ReceiveFromTarget(rmt, SioCommand, SioItems);
		}
	}
}
