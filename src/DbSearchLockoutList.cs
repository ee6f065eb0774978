/*
 * Keeps a list of locked-out search frequencies and moves it between file and device. File records
 * hold sixteen frequency slots each, after a leading Reserve field. Loading keeps only values that
 * pass validation with zero not accepted. Sending issues one LOF command per frequency and reports
 * rounded percent progress. Reading repeats GLF until an invalid value comes back, then sorts the
 * list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;

namespace Calvelin.Scaner.SS
{
	/// <summary>
	/// サーチ・ロックアウト周波数
	/// </summary>
	public class DbSearchLockoutList : ParamDb_Node
	{
		public List<FrequencyItem> FrequenciesList;

		public DbSearchLockoutList()
			: this(null)
		{
		}

		public DbSearchLockoutList(ParamDb_Node parent)
			: base(parent)
		{
            Sdbn_Level = SDBN_LEVEL.Root;
            FrequenciesList = new List<FrequencyItem>();
			CommandTag = "AvoidFreqs";
		}

		public override List<string> GetFileItemTags()
		{
			List<string> TagList = new List<string>();
			TagList.Add(CommandTag);
			return TagList;
		}

		public override void ReadFile(string CmdTag, string[] Parameter)
		{
			if (CmdTag == CommandTag)
			{
				// Starts at index 2, past the tag at index 0 and the field at index 1 that
				// WriteFile fills with Reserve.
				for (int i = 2; i < Parameter.Length; i++)
				{
					FrequencyItem temp = new FrequencyItem(this);
					temp.FromFile(Parameter[i]);
					if (FrequencyLib.IsValidated(temp.Value, false))
					{
						FrequenciesList.Add(temp);
					}
				}
			}
		}

		public override void WriteFile(StreamWriter hFile)
		{
			int j;

			List<ItemClass> temp = new List<ItemClass>();

			// Rounds up: 20 frequencies give n = 2, and the second record holds 4 frequencies and
			// 12 Reserve entries; an empty list writes no record.
			int n = (FrequenciesList.Count + 15) / 16;
			for (int i = 0; i < n; i++)
			{
				temp.Clear();
				temp.Add(Reserve);
				for (j = 0; j < 16; j++)
				{
					if (FrequenciesList.Count > i * 16 + j)
					{
						temp.Add(FrequenciesList[i * 16 + j]);
					}
					else
					{
						temp.Add(Reserve);
					}
				}
				FileItems = temp.ToArray();

				base.WriteFile(hFile);
			}
		}

		public void Remove(uint freq)
		{
			// Walks backwards so RemoveAt does not skip the next entry, and every duplicate of
			// freq is removed.
			for (int i = FrequenciesList.Count - 1; i >= 0; i--)
			{
				if (FrequenciesList[i].Value == freq)
				{
					FrequenciesList.RemoveAt(i);
				}
			}
		}

		public void Sort()
		{
			FrequenciesList.Sort(new GllComparer());
		}

		/**
		 * 周波数昇順ソートクラス
		 **/
		private class GllComparer : IComparer<FrequencyItem>
		{
			public int Compare(FrequencyItem x, FrequencyItem y)
			{
				// Null items sort first; otherwise FrequencyItem.Compare decides.
				if (x == null && y == null)
					return 0;

				if (x == null)
					return -1;

				if (y == null)
					return 1;

				return x.Compare(y);
			}
		}

		public override void WriteToTarget(BackgroundWorker worker, DoWorkEventArgs e, Remote rmt)
		{
			int n = FrequenciesList.Count;
			int reported = 0;
			int sent = 0;

			SioCommand = "LOF";
			foreach (var r in FrequenciesList)
			{
				SioItems = new ItemClass[] { r };
				base.WriteToTarget(worker, e, rmt);
				sent++;

				// Rounds to the nearest percent through tenths: with n = 3 and sent = 1, 1000/3 =
				// 333 and (333 + 5)/10 = 33; with an empty list the loop never runs, so there is
				// no division by zero.
				int percent = (sent * 1000 / n + 5) / 10;
				if (percent != reported)
				{
					reported = percent;
					worker.ReportProgress(reported);
				}
			}
		}

		public override void ReadFromTarget(BackgroundWorker worker, DoWorkEventArgs e, Remote rmt)
		{
			FrequenciesList.Clear();

			// Ends only when a received value fails validation, and zero counts as invalid here.
			while (true)
			{
				FrequencyItem temp = new FrequencyItem(this);
				SioCommand = "GLF";
				SioItems = new ItemClass[] { temp };
				ReceiveFromTarget(rmt, SioCommand, SioItems);
				if (!FrequencyLib.IsValidated(temp.Value, false))
				{
					break;
				}
				FrequenciesList.Add(temp);
			}

			Sort();
		}
	}
}
