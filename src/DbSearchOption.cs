/*
 * Holds the general search settings: a delay and two check boxes. The constructor sets the same
 * three items for the GeneralSearch file record and the SCO device command, so the base class
 * reads and writes them without overrides.
 */
using System.Collections.Generic;

namespace Calvelin.Scaner.SS
{
	/// <summary>
	/// 通常サーチ
	/// </summary>
	public class DbSearchOption : ParamDb_Node
	{
		public DelayItem Delay;
		public CheckBoxItem ToneSearch;
		public CheckBoxItem PagerScreen;

		public DbSearchOption(ParamDb_Node parent)
			: base(parent)
		{
            Sdbn_Level = SDBN_LEVEL.Root;
			Delay = new DelayItem(this);
			ToneSearch = new CheckBoxItem(this, "CTCSS/DCS Search", true);
			PagerScreen = new CheckBoxItem(this, "Pager Screen", true);
			CommandTag = "GeneralSearch";
			FileItems = new ItemClass[] { Delay, ToneSearch, PagerScreen };
			SioCommand = "SCO";
			SioItems = new ItemClass[] { Delay, ToneSearch, PagerScreen };
		}

		public override List<string> GetFileItemTags()
		{
			List<string> TagList = new List<string>();
			TagList.Add(CommandTag);
			return TagList;
		}
	}
}
