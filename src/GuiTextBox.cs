/*
 * Binds a TextBox to one item. SetToControl shows the item's text and caps input at the item's
 * width. On validation, the text with trailing spaces trimmed is written back only if the item
 * accepts it. When the owner's name tag allows no duplicates, the name must also be unused;
 * otherwise validation is cancelled.
 */
using System;
using System.Windows.Forms;

namespace Calvelin.Scaner.SS
{
	class GuiTextBox
	{
		protected TextBox control;
		protected ItemClass item;
		
		public GuiTextBox(TextBox control, TextboxItem item)
		{
			this.control = control;
			this.item = item;
			this.control.Tag = item;
			this.control.Validating += new System.ComponentModel.CancelEventHandler(EventValidating);
		}

		public void SetToControl()
		{
			control.Text = item.ToString();
			control.MaxLength = item.GetWidth();
		}

		public void GetFormControl()
		{
			item.FromGui(control.Text.TrimEnd(' '));
		}

		protected void EventValidating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string name = control.Text.TrimEnd(' ');
			if (item.IsValidated(name))
			{
				bool bDuplicated = false;
				ParamDb_Node owner = item.owner;
				if (owner.NameTag.DuplicationLevel != NameDblLevel.None)
				{
					bDuplicated = owner.CheckDuplicationNameTag(name, true);
				}
				if (!bDuplicated)
				{
					GetFormControl();
				}
				else
				{
					SentinelMessage.Show(owner.NameTag.GetEditorTitle() + " already exists.");
					// Cancelling validation keeps focus in the box, so the rejected text is never
					// written to the item.
					e.Cancel = true;
				}
			}
			else
			{
				e.Cancel = true;
			}
		}

		public void Refresh()
		{
			control.Text = item.ToString();
		}

	}
}
