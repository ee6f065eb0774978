/*
 * Binds a CheckedListBox to an array of CheckBoxItem values. SetToControl fills the list from the
 * items, and each selection change copies the check states back, marking an item's owner as
 * modified when its value differs. Leaving the control clears its selection.
 */
using System;
using System.Windows.Forms;

namespace Calvelin.Scaner.SS
{
	class GuiCheckedListBox
	{
		CheckedListBox control;
		CheckBoxItem[] items;
		
		public GuiCheckedListBox(CheckedListBox control, CheckBoxItem[] items)
		{
			this.control = control;
			this.items = items;
			this.control.SelectedValueChanged += new System.EventHandler(Event_SelectedValueChanged);
			this.control.Leave += new System.EventHandler(Event_Leave);
		}

		public void SetToControl()
		{
			control.BeginUpdate();
			control.CheckOnClick = true;
			control.Items.Clear();
			foreach (var temp in items)
			{
				control.Items.Add(temp.Title, temp.Value);
			}
			control.EndUpdate();
		}

		void Event_SelectedValueChanged(object sender, EventArgs e)
		{
			GetFormControl();
		}

		public void GetFormControl()
		{
			for (int i = 0; i < control.Items.Count; i++)
			{
				bool b = control.GetItemChecked(i);
				// Index i lines up with items[i] only because SetToControl adds entries in array
				// order. The owner is flagged only on an actual change.
				if (items[i].Value != b)
				{
					items[i].Value = b;
					items[i].owner.Modified = true;
				}
			}
		}

		void Event_Leave(object sender, EventArgs e)
		{
			control.SelectedIndex = -1;
		}
	}
}
