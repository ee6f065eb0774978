/*
 * Keeps the on/off state of each preset service search. One checklist drives both ends through the
 * base methods: its entries are the file line's fields, and the whole list goes to the scanner as
 * SSG.
 */
using System.Collections.Generic;

namespace Calvelin.Scaner.SS
{
	/// <summary>
	/// Service Search
	/// </summary>
	public class DbServiceSearch : ParamDb_Node
	{
		static readonly string[] ServiceNames = {
			"Police", "Fire/Emergency", "Ham Radio", "Marine", "Railroad",
			"Civil Air", "Military Air", "CB Radio", "FRS/GMRS/MURS",
		};

		public CheckBoxListItem Services;

		public DbServiceSearch(ParamDb_Node parent)
			: base(parent)
		{
			Sdbn_Level = SDBN_LEVEL.Root;
			Services = new CheckBoxListItem(this);
			Services.TitleName = "Service Search";
			Services.bands = new CheckBoxItem[DEFINE.NumberOfServiceRanges];
			for (int i = 0; i < DEFINE.NumberOfServiceRanges; i++)
			{
				Services.bands[i] = new BankStatusItem(this);
				// ServiceNames must hold at least NumberOfServiceRanges names, or this indexing
				// throws IndexOutOfRangeException.
				Services.bands[i].TitleName = ServiceNames[i];
			}
			CommandTag = "ServiceSearch";
			// The file line has one field per service, in this order.
			FileItems = Services.bands;
			SioCommand = "SSG";
			SioItems = new ItemClass[] { Services };
		}

		public override List<string> GetFileItemTags()
		{
			List<string> TagList = new List<string>();
			TagList.Add(CommandTag);
			return TagList;
		}
	}
}
