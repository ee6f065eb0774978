/*
 * Provides the editors shown in the main window's tabs. Each panel pairs controls with items and
 * offers three calls: SetToControl loads values, GetFormControl stores them back, and EndEdit
 * commits a pending edit. The settings panel lays out one control per item. The list panel shows a
 * grid of rows supplied by a delegate and writes each cell to its item as soon as it changes. The
 * lockout panel is a list panel whose rows are the search lockout frequencies, with buttons to add
 * and remove them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Calvelin.Scaner.SS
{
	/// <summary>
	/// The editor of a single-record node: a label and a control for each item
	/// </summary>
	public class GuiSettingsPanel : GuiGridPanelBase
	{
		/// <summary>
		/// These hold one load action and one store action per item, in item order, taken from the
		/// helper built for each control.
		/// </summary>
		private List<Action> SetActions = new List<Action>();
		private List<Action> GetActions = new List<Action>();

		public GuiSettingsPanel(ItemClass[] items)
		{
			AutoScroll = true;
			int y = 12;
			foreach (ItemClass item in items)
			{
				Control control;
				if (item is CheckBoxListItem)
				{
					CheckedListBox box = new CheckedListBox();
					CheckBoxItem[] bands = ((CheckBoxListItem)item).bands;
					// The list box grows with its entries: 5 bands give 5 * 18 + 8 = 98 pixels.
					box.Size = new Size(240, bands.Length * 18 + 8);
					GuiCheckedListBox gui = new GuiCheckedListBox(box, bands);
					SetActions.Add(gui.SetToControl);
					GetActions.Add(gui.GetFormControl);
					control = box;
				}
				else if (item is ListItem)
				{
					ComboBox box = new ComboBox();
					box.Width = 240;
					GuiCombobox gui = new GuiCombobox(box, (ListItem)item);
					SetActions.Add(gui.SetToControl);
					GetActions.Add(gui.GetFormControl);
					control = box;
				}
				else
				{
					TextBox box = new TextBox();
					box.Width = 240;
					// Every item that is neither a checklist nor a list must be a TextboxItem, or
					// this cast throws.
					GuiTextBox gui = new GuiTextBox(box, (TextboxItem)item);
					SetActions.Add(gui.SetToControl);
					GetActions.Add(gui.GetFormControl);
					control = box;
				}
				Label label = new Label();
				label.Text = item.Title;
				label.SetBounds(12, y + 3, 180, 20);
				control.Location = new Point(200, y);
				Controls.Add(label);
				Controls.Add(control);
				// Rows stack downward from y = 12, each placed 8 pixels below the previous
				// control's bottom. Labels sit 3 pixels lower so they line up with the control's
				// text.
				y += control.Height + 8;
			}
		}

		public override void SetToControl()
		{
			SetActions.ForEach(a => a());
		}

		public override void GetFormControl()
		{
			GetActions.ForEach(a => a());
		}

		public override void EndEdit()
		{
		}
	}

	/// <summary>
	/// The editor of a list: a row for each record, a column for each item, and the record's checkboxes beside it
	/// </summary>
	public class GuiListPanel : GuiGridPanelBase
	{
		public DataGridView Grid = new DataGridView();
		public CheckedListBox CheckBoxes;
		/// <summary>
		/// The items behind the grid, fetched anew on each SetToControl. Grid row r, column c maps
		/// to Rows[r][c].
		/// </summary>
		protected List<ItemClass[]> Rows;
		private Func<List<ItemClass[]>> GetRows;
		private GuiCheckedListBox Checks;
		/// <summary>
		/// Set while the code itself fills cells, so the validation and change handlers ignore
		/// those writes.
		/// </summary>
		private bool bLoading;

		public GuiListPanel(ItemClass[] columns, Func<List<ItemClass[]>> GetRows, CheckBoxListItem checkItem)
		{
			this.GetRows = GetRows;
			Grid.Dock = DockStyle.Fill;
			Grid.AllowUserToAddRows = false;
			Grid.AllowUserToDeleteRows = false;
			Grid.RowHeadersWidth = 60;
			// Columns come from one template row, so every row from GetRows must list its items in
			// the same order.
			foreach (ItemClass item in columns)
			{
				DataGridViewColumn column;
				if (item is ListItem)
				{
					DataGridViewComboBoxColumn combo = new DataGridViewComboBoxColumn();
					combo.Items.AddRange(item.GetGuiChoices().ToArray());
					column = combo;
				}
				else
				{
					DataGridViewTextBoxColumn text = new DataGridViewTextBoxColumn();
					// Limits typing to the item's width, for example 16 characters for a NameTag.
					text.MaxInputLength = item.GetWidth();
					column = text;
				}
				column.HeaderText = item.Title;
				column.SortMode = DataGridViewColumnSortMode.NotSortable;
				Grid.Columns.Add(column);
			}
			Grid.CellValidating += new DataGridViewCellValidatingEventHandler(Grid_CellValidating);
			Grid.CellValueChanged += new DataGridViewCellEventHandler(Grid_CellValueChanged);
			Grid.CurrentCellDirtyStateChanged += delegate (object sender, EventArgs e)
			{
				if (Grid.CurrentCell is DataGridViewComboBoxCell)
				{
					// Commits a combo choice at once, so CellValueChanged stores it without
					// waiting for the user to leave the cell.
					Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
				}
			};
			Controls.Add(Grid);
			if (checkItem != null)
			{
				CheckBoxes = new CheckedListBox();
				CheckBoxes.Dock = DockStyle.Left;
				CheckBoxes.Width = 160;
				Checks = new GuiCheckedListBox(CheckBoxes, checkItem.bands);
				Controls.Add(CheckBoxes);
			}
		}

		public override void SetToControl()
		{
			// Rows are fetched again before the grid is cleared and refilled, so indices in the
			// handlers refer to the current list.
			Rows = GetRows();
			bLoading = true;
			Grid.Rows.Clear();
			foreach (ItemClass[] row in Rows)
			{
				int r = Grid.Rows.Add(row.Select(item => (object)item.ToString()).ToArray());
				// Row headers show one-based numbers.
				Grid.Rows[r].HeaderCell.Value = (r + 1).ToString();
			}
			bLoading = false;
			if (Checks != null)
			{
				Checks.SetToControl();
			}
		}

		public override void GetFormControl()
		{
			// Grid cells are stored into their items as they change, so only the checkboxes need
			// storing here.
			if (Checks != null)
			{
				Checks.GetFormControl();
			}
		}

		public override void EndEdit()
		{
			Grid.EndEdit();
		}

		private void Grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			if (!bLoading && e.RowIndex >= 0
				&& !Rows[e.RowIndex][e.ColumnIndex].IsValidated(Convert.ToString(e.FormattedValue)))
			{
				// Rejecting the text keeps the user in the cell until the value is valid.
				e.Cancel = true;
			}
		}

		private void Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if (bLoading || e.RowIndex < 0)
			{
				return;
			}
			ItemClass item = Rows[e.RowIndex][e.ColumnIndex];
			item.FromGui(Convert.ToString(Grid[e.ColumnIndex, e.RowIndex].Value));
			// The item may adjust the value it takes, so its cells are redrawn from the items. If
			// the item sets RefreshEditorRequest, every row is redrawn. bLoading keeps these
			// writes from coming back into this handler.
			bLoading = true;
			for (int r = 0; r < Rows.Count; r++)
			{
				if (item.RefreshEditorRequest || r == e.RowIndex)
				{
					for (int c = 0; c < Rows[r].Length; c++)
					{
						Grid[c, r].Value = Rows[r][c].ToString();
					}
				}
			}
			bLoading = false;
		}
	}

	/// <summary>
	/// The search lockout frequencies: add one typed in MHz, remove the selected ones
	/// </summary>
	public class GuiLockoutPanel : GuiListPanel
	{
		public TextBox Input = new TextBox();

		public GuiLockoutPanel()
			: base(new ItemClass[] { new FrequencyItem(Database.SearchLockouts) },
				() => Database.SearchLockouts.FrequenciesList.Select(f => new ItemClass[] { f }).ToList(), null)
		{
			// The grid is read-only, so frequencies change only through the Add and Remove
			// buttons. Its single column comes from a template FrequencyItem, and each row wraps
			// one lockout frequency.
			Grid.ReadOnly = true;
			Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			FlowLayoutPanel bar = new FlowLayoutPanel();
			bar.Dock = DockStyle.Top;
			bar.Height = 34;
			Label label = new Label();
			label.Text = "Frequency (MHz)";
			label.AutoSize = true;
			label.Margin = new Padding(3, 8, 3, 3);
			Button add = new Button();
			add.Text = "Add";
			add.Click += delegate (object sender, EventArgs e)
			{
				SntlMsgId? error = AddFrequency(Input.Text);
				if (error.HasValue)
				{
					SentinelMessage.Show(error.Value);
				}
			};
			Button remove = new Button();
			remove.Text = "Remove";
			remove.Click += delegate (object sender, EventArgs e) { RemoveSelected(); };
			bar.Controls.AddRange(new Control[] { label, Input, add, remove });
			Controls.Add(bar);
		}

		// gives the message to show when the frequency can't be added
		public SntlMsgId? AddFrequency(string MHz)
		{
			DbSearchLockoutList list = Database.SearchLockouts;
			if (!FrequencyLib.IsValidated(MHz, false))
			{
				return SntlMsgId.InvalidFrequency;
			}
			if (list.FrequenciesList.Count >= DEFINE.MaxGlobalLockout)
			{
				return SntlMsgId.OverLimit_Gll_Frequency;
			}
			uint Hz = FrequencyLib.ToUInt32(decimal.Parse(MHz));
			if (list.FrequenciesList.Exists(f => f.Value == Hz))
			{
				return SntlMsgId.ExistsFrequency;
			}
			FrequencyItem item = new FrequencyItem(list);
			item.FromGui(MHz);
			list.FrequenciesList.Add(item);
			list.Sort();
			SetToControl();
			return null;
		}

		public void RemoveSelected()
		{
			foreach (DataGridViewRow row in Grid.SelectedRows)
			{
				// Row indices refer to Rows as they were loaded, because the grid is reloaded only
				// after every selected row is removed. Setting Modified also marks every parent.
				Database.SearchLockouts.Remove(((FrequencyItem)Rows[row.Index][0]).Value);
				Database.SearchLockouts.Modified = true;
			}
			SetToControl();
		}
	}
}
