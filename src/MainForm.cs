/*
 * Runs the main window. BuildEditors makes one tab per part of the database, in a fixed order, and
 * reuses the tab pages on every rebuild. File commands and scanner access first call EndEditors so
 * pending edits reach the database, and actions that replace the database then rebuild the
 * editors. The chosen serial port is kept in PortName and passed to the scanner dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;

namespace Calvelin.Scaner.SS
{
    /// <summary>
    /// The main window: menus File and Scanner, and a tab with the editor of each root node
    /// </summary>
    public class MainForm : Form
    {
        public TabControl Tabs = new TabControl();
        public List<GuiGridPanelBase> Panels = new List<GuiGridPanelBase>();
        public string PortName;
        private string FileName;
        private ToolStripMenuItem PortMenu = new ToolStripMenuItem("&Port");
        private const string FileFilter = "UBC126AT SS files (*.ss)|*.ss|All files (*.*)|*.*";

        public MainForm()
        {
            ClientSize = new Size(900, 600);
            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem file = new ToolStripMenuItem("&File");
            file.DropDownItems.Add("&New", null, delegate { New(); });
            file.DropDownItems.Add("&Open...", null, delegate { Open(); });
            file.DropDownItems.Add("&Save", null, delegate { Save(FileName); });
            file.DropDownItems.Add("Save &As...", null, delegate { Save(null); });
            file.DropDownItems.Add(new ToolStripSeparator());
            file.DropDownItems.Add("E&xit", null, delegate { Close(); });
            ToolStripMenuItem scanner = new ToolStripMenuItem("&Scanner");
            PortMenu.DropDownOpening += delegate { ListPorts(); };
            // An empty placeholder lets the Port menu open as a submenu. ListPorts replaces it
            // with the current port names each time the menu opens.
            PortMenu.DropDownItems.Add("");
            scanner.DropDownItems.Add(PortMenu);
            scanner.DropDownItems.Add("&Read from Scanner", null, delegate { AccessScanner(false); });
            scanner.DropDownItems.Add("&Write to Scanner", null, delegate { AccessScanner(true); });
            scanner.DropDownItems.Add("&Search Serial Port", null, delegate { SearchPort(); });
            menu.Items.AddRange(new ToolStripItem[] { file, scanner });
            Tabs.Dock = DockStyle.Fill;
            Controls.Add(Tabs);
            Controls.Add(menu);
            MainMenuStrip = menu;
            BuildEditors();
            UpdateTitle();
        }

        public void BuildEditors()
        {
            DbGlobalOption global = Database.GlobalOption;
            DbCloseCall cc = Database.CloseCall;
            DbCustomSearch custom = Database.CustomSearch;
            ChannelDb channels = Database.ChannelDatabase;
            hpdbCFrequency first = channels.GetChannel(0);
            // Panels is emptied so that AddEditor fills the existing pages again from the first
            // one. The calls below must keep the same order, because a page's title is set only
            // when the page is first created.
            Panels.Clear();
            AddEditor("Global", new GuiSettingsPanel(global.FileItems));
            AddEditor("Service Search", new GuiSettingsPanel(new ItemClass[] { Database.ServiceSearch.Services }));
            // For custom ranges, the columns come from range 0, there is one row per range, and
            // the range checklist sits beside the grid.
            AddEditor("Custom Search", new GuiListPanel(custom.GetRange(0),
                () => Enumerable.Range(0, DEFINE.NumberOfCustomRanges).Select(i => custom.GetRange(i)).ToList(), custom.Ranges));
            AddEditor("Close Call", new GuiSettingsPanel(new ItemClass[] { cc.ccMode, cc.ccAlertTone, cc.ccAlertLight, cc.ccHitScan, cc.ccBands }));
            AddEditor("Search Options", new GuiSettingsPanel(Database.GeneralSearch.FileItems));
            AddEditor("Search Lockouts", new GuiLockoutPanel());
            // Skip(1) drops Id, the first item, so the grid shows no id column and the row header
            // numbers the channels instead. Bank statuses are shown beside the grid.
            AddEditor("Channels", new GuiListPanel(first.SioItems.Skip(1).ToArray(),
                () => Enumerable.Range(0, DEFINE.NumberOfScanChannels).Select(i => channels.GetChannel(i).SioItems.Skip(1).ToArray()).ToList(),
                channels.BankStatus));
        }

        private void AddEditor(string title, GuiGridPanelBase panel)
        {
            // the pages stay and their editors are replaced: Mono fails to remove a selected page
            if (Tabs.TabPages.Count == Panels.Count)
            {
                Tabs.TabPages.Add(title);
            }
            TabPage page = Tabs.TabPages[Panels.Count];
            if (page.Controls.Count > 0)
            {
                page.Controls[0].Dispose();
            }
            panel.Dock = DockStyle.Fill;
            page.Controls.Add(panel);
            Panels.Add(panel);
            // Loads the new editor from the database straight away.
            panel.SetToControl();
        }

        public void EndEditors()
        {
            foreach (GuiGridPanelBase panel in Panels)
            {
                // EndEdit runs first so a cell still being typed in is committed and stored before
                // GetFormControl runs.
                panel.EndEdit();
                panel.GetFormControl();
            }
        }

        private void UpdateTitle()
        {
            Text = (FileName == null) ? DEFINE.ApplicationName : DEFINE.ApplicationName + " - " + System.IO.Path.GetFileName(FileName);
        }

        private bool ConfirmDiscard()
        {
            EndEditors();
            // Returns true when nothing has changed or when the user agrees to discard the
            // changes.
            return !Database.IsModified() || SentinelMessage.Show(SntlMsgId.ConfirmRestoreSetting) == DialogResult.Yes;
        }

        private void New()
        {
            if (ConfirmDiscard())
            {
                Database.Clear();
                FileName = null;
                BuildEditors();
                UpdateTitle();
            }
        }

        private void Open()
        {
            if (!ConfirmDiscard())
            {
                return;
            }
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = FileFilter;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    // Cancelling the dialog leaves the current data, editors and title as they
                    // are.
                    return;
                }
                try
                {
                    Database.Load(dialog.FileName);
                    FileName = dialog.FileName;
                }
                catch (ApplicationException e)
                {
                    // After a failed load the title loses the file name. The editors are rebuilt
                    // below either way.
                    FileName = null;
                    SentinelMessage.Show(SntlMsgId.FailureLoadFile, e.Message);
                }
            }
            BuildEditors();
            UpdateTitle();
        }

        private void Save(string name)
        {
            EndEditors();
            // A null name, which includes Save before any file has been chosen, asks the user for
            // a file name.
            if (name == null)
            {
                using (SaveFileDialog dialog = new SaveFileDialog())
                {
                    dialog.Filter = FileFilter;
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                    name = dialog.FileName;
                }
            }
            try
            {
                Database.Save(name);
                FileName = name;
                UpdateTitle();
            }
            catch (ApplicationException e)
            {
                SentinelMessage.Show(SntlMsgId.FailureSaveFile, e.Message);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Closing is cancelled if there are changes the user chooses to keep.
            e.Cancel = !ConfirmDiscard();
            base.OnFormClosing(e);
        }

        private void ListPorts()
        {
            // The list is rebuilt on every opening, so ports added or removed since the last one
            // show up. The selected port gets a check mark.
            PortMenu.DropDownItems.Clear();
            foreach (string name in SerialPort.GetPortNames())
            {
                ToolStripMenuItem item = new ToolStripMenuItem(name, null, delegate (object sender, EventArgs e)
                {
                    PortName = ((ToolStripMenuItem)sender).Text;
                });
                item.Checked = (name == PortName);
                PortMenu.DropDownItems.Add(item);
            }
        }

        private void AccessScanner(bool bWriteMode)
        {
            if (string.IsNullOrEmpty(PortName))
            {
                SentinelMessage.Show(SntlMsgId.RemoteNotSelectedCom);
                return;
            }
            // Editors are stored first, so a write to the scanner sends what is on screen.
            EndEditors();
            using (AccessHomePatrolForm form = new AccessHomePatrolForm(bWriteMode, PortName))
            {
                form.ShowDialog(this);
                // Only when the dialog sets bInitialRequest are the editors rebuilt and the
                // database marked as changed. Otherwise the editors stay as they are.
                if (form.bInitialRequest)
                {
                    BuildEditors();
                    Database.SetModified();
                }
            }
        }

        private void SearchPort()
        {
            using (SearchSerialPortForm form = new SearchSerialPortForm(SerialPort.GetPortNames()))
            {
                form.ShowDialog(this);
                // A null result keeps the port that was chosen before.
                if (form.PortName != null)
                {
                    PortName = form.PortName;
                }
            }
        }
    }
}
