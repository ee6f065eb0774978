/*
 * Gives every database node its file and scanner handling. A node lists FileItems under CommandTag
 * to make one tab-separated file line, and SioItems under SioCommand to make one comma-separated
 * scanner command. Subclasses fill these fields in their constructors or swap them before calling
 * the base methods. A true Modified mark spreads upward to the root.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;

namespace Calvelin.Scaner.SS
{
	/// <summary>
	/// Base of every node of the database
	/// </summary>
	public abstract class ParamDb_Node
	{
		public ParamDb_Node Parent;
		public SDBN_LEVEL Sdbn_Level;
		public string CommandTag;
		public ItemClass[] FileItems;
		public string SioCommand;
		public ItemClass[] SioItems;
		public NameTag NameTag;
		/// <summary>
		/// Created for every node. A node can put it in an item list to absorb an answer field it
		/// doesn't keep.
		/// </summary>
		protected ReserveItem Reserve;
		private bool bModified;

		public ParamDb_Node(ParamDb_Node parent)
		{
			Parent = parent;
			Reserve = new ReserveItem(this);
		}

		public bool Modified
		{
			get { return bModified; }
			set
			{
				// Only true spreads upward, so clearing a node leaves its parents marked.
				bModified = value;
				if (value && Parent != null)
				{
					Parent.Modified = true;
				}
			}
		}

		public virtual List<string> GetFileItemTags()
		{
			return null;
		}

		public virtual void ReadFile(string CmdTag, string[] Parameter)
		{
			// Parameter[0] is the tag, and item i reads Parameter[i + 1]. Extra fields are
			// ignored, and missing ones leave their items unchanged.
			for (int i = 0; i < FileItems.Length && i + 1 < Parameter.Length; i++)
			{
				FileItems[i].FromFile(Parameter[i + 1]);
			}
		}

		public virtual void WriteFile(StreamWriter hFile)
		{
			// For example, the tag "GlobalOption" with five items writes the tag followed by five
			// tab-separated fields.
			StringBuilder sb = new StringBuilder(CommandTag);
			foreach (ItemClass item in FileItems)
			{
				sb.Append('\t').Append(item.ToFileString());
			}
			hFile.WriteLine(sb.ToString());
		}

		public virtual void WriteToTarget(BackgroundWorker worker, DoWorkEventArgs e, Remote rmt)
		{
			StringBuilder sb = new StringBuilder(SioCommand);
			foreach (ItemClass item in SioItems)
			{
				sb.Append(',').Append(item.ToRmtString());
			}
			// The whole line goes out as one command. The second argument is true here and false
			// in ReceiveFromTarget.
			rmt.Command(sb.ToString(), true);
		}

		public virtual void ReadFromTarget(BackgroundWorker worker, DoWorkEventArgs e, Remote rmt)
		{
			ReceiveFromTarget(rmt, SioCommand, SioItems);
		}

		public void ReceiveFromTarget(Remote rmt, string command, ItemClass[] items)
		{
			// The answer's first field is skipped. The remaining fields fill the items in order,
			// stopping at whichever list is shorter.
			string[] answer = rmt.Command(command, false).Split(',');
			for (int i = 0; i < items.Length && i + 1 < answer.Length; i++)
			{
				items[i].FromRmt(answer[i + 1]);
			}
		}

		public virtual bool CheckDuplicationNameTag(string name, bool bExceptMe)
		{
			// Nodes without names report no duplicate.
			return false;
		}
	}
}
