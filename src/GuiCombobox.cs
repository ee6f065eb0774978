/*
 * Binds a ComboBox to a ListItem. The list is filled from the item's choices once, and
 * SetToControl shows the item's text. The selection is copied back into the item on every index
 * change and on validation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Calvelin.Scaner.SS
{
	class GuiCombobox
	{
		protected ComboBox control;
		protected ListItem item;

		public GuiCombobox(ComboBox control, ListItem item)
		{
			this.control = control;
			this.item = item;
			this.control.Tag = item;
			this.control.Items.Clear();

			this.control.Validating -= new System.ComponentModel.CancelEventHandler(EventValidating);
			this.control.SelectedIndexChanged -= new System.EventHandler(EventSelectedIndexChanged);
			// Handlers are attached only after the list is filled, so populating the control does
			// not write back into the item.
			AppendItemList(this.control, new EventArgs());
			this.control.Validating += new System.ComponentModel.CancelEventHandler(EventValidating);
			this.control.SelectedIndexChanged += new System.EventHandler(EventSelectedIndexChanged);
		}

		public void SetToControl()
		{
			control.Text = item.ToString();
		}

		protected void AppendItemList(object sender, EventArgs e)
		{
			ComboBox comboBox = sender as ComboBox;
			// Fills only an empty list, and saves and restores the text around the switch to
			// DropDownList.
			if (comboBox.Items.Count == 0)
			{
				comboBox.BeginUpdate();
				string sz = comboBox.Text;
				List<string> list = item.GetGuiChoices();
				comboBox.Items.AddRange(list.ToArray());
				comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
				comboBox.Text = sz;
				comboBox.EndUpdate();
			}
		}

		public void GetFormControl()
		{
			item.FromGui(control.Text);
		}

		private void EventValidating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (item.IsValidated(control.Text))
			{
				GetFormControl();
			}
			else
			{
				// Cancelling keeps the focus on the control until a valid choice is made.
				e.Cancel = true;
			}
		}

		private void EventSelectedIndexChanged(object sender, EventArgs e)
		{
			GetFormControl();
		}

		public void Refresh()
		{
		}
	}
}
