/*
 * Drives the main window's panels the way a user's edits would and checks that those edits reach
 * the static Database. xUnit creates a new instance for each test, so the constructor clears the
 * store and builds a fresh MainForm every time. Panel<T> finds a panel by its tab caption. The
 * tests cover a settings combo box, a checked list, channel grid cells, the rule that only one
 * priority channel is allowed per bank, and adding, removing and limiting lockouts.
 */
using System.Linq;
using System.Windows.Forms;
using Calvelin.Scaner.SS;
using Xunit;

namespace UBC126AT_SS.Tests
{
    // The main window's editors, driven as a user's edits drive them
    public class EditorTests
    {
        readonly MainForm Form;

        public EditorTests()
        {
            Database.Clear();
            Form = new MainForm();
        }

        /// <summary>
        /// The position of the tab with the given caption is used as the index into Form.Panels, so
        /// this only works while the panels are kept in tab order; asking for the wrong panel type
        /// fails the cast.
        /// </summary>
        T Panel<T>(string tab) where T : GuiGridPanelBase
        {
            return (T)Form.Panels[Form.Tabs.TabPages.Cast<TabPage>().ToList().FindIndex(p => p.Text == tab)];
        }

        [Fact]
        public void EditsInEachKindOfPanelReachTheirItems()
        {
            // The volume box is taken as the second combo box in the Global panel's control order,
            // and it must start at the cleared value "Level 6".
            ComboBox volume = Panel<GuiSettingsPanel>("Global").Controls.OfType<ComboBox>().ElementAt(1);
            Assert.Equal("Level 6", volume.Text);
            // Setting SelectedItem is enough to write to Database, with no separate commit step.
            volume.SelectedItem = "Level 12";
            Assert.Equal("Level 12", Database.GlobalOption.Volume.ToString());
            Assert.True(Database.IsModified());

            // The flag is reset so that the next IsModified check reflects only the following
            // edit.
            Database.ClearModified();
            GuiSettingsPanel service = Panel<GuiSettingsPanel>("Service Search");
            service.Controls.OfType<CheckedListBox>().Single().SetItemChecked(2, false);
            // The checked list change is committed with EndEditors before Database is inspected.
            Form.EndEditors();
            Assert.False(Database.ServiceSearch.Services.bands[2].Value);
            Assert.True(Database.IsModified());

            Database.ClearModified();
            GuiListPanel channels = Panel<GuiListPanel>("Channels");
            // The DataGridView indexer takes the column first, so this is column 1 of row 10,
            // which maps to channel 10; the cell text is then rewritten as "146.5200".
            channels.Grid[1, 10].Value = "146.52";
            Assert.Equal(146520000u, Database.ChannelDatabase.GetChannel(10).Frequency.Value);
            Assert.Equal("146.5200", channels.Grid[1, 10].Value);
            Assert.True(Database.IsModified());
        }

        [Fact]
        public void APriorityChannelClearsTheOthersOfItsBankOnly()
        {
            GuiListPanel channels = Panel<GuiListPanel>("Channels");
            // Column 6 holds the priority marks. Channels 5 and 3 are expected to share a bank
            // while channel 60 is in another, so marking 3 clears 5 but leaves 60 set.
            channels.Grid[6, 5].Value = "P-Ch";
            channels.Grid[6, 60].Value = "P-Ch";
            channels.Grid[6, 3].Value = "P-Ch";

            Assert.True(Database.ChannelDatabase.GetChannel(3).PriChannel.Value);
            Assert.False(Database.ChannelDatabase.GetChannel(5).PriChannel.Value);
            // Clearing the other priority channel also updates its grid cell to "-".
            Assert.Equal("-", channels.Grid[6, 5].Value);
            Assert.True(Database.ChannelDatabase.GetChannel(60).PriChannel.Value);
        }

        [Fact]
        public void LockoutsAreAddedOnceInOrderUpToTheLimit()
        {
            GuiLockoutPanel lockouts = Panel<GuiLockoutPanel>("Search Lockouts");
            // AddFrequency returns null on success and a message id on refusal; "100" fails
            // validation just as it does in FrequencyLib.
            Assert.Equal(SntlMsgId.InvalidFrequency, lockouts.AddFrequency("100"));
            Assert.Null(lockouts.AddFrequency("460.0"));
            Assert.Null(lockouts.AddFrequency("155.5"));
            // "155.5000" counts as a duplicate of "155.5" because values are compared after
            // parsing, not as text.
            Assert.Equal(SntlMsgId.ExistsFrequency, lockouts.AddFrequency("155.5000"));
            // The rows come out in ascending order even though 460.0 was added first.
            Assert.Equal(new[] { "155.5000", "460.0000" }, lockouts.Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));

            lockouts.Grid.ClearSelection();
            // Only row 1, which holds 460.0000, is selected, so RemoveSelected deletes that row
            // alone.
            lockouts.Grid.Rows[1].Selected = true;
            lockouts.RemoveSelected();
            Assert.Equal(new uint[] { 155500000 }, Database.SearchLockouts.FrequenciesList.ConvertAll(f => f.Value));

            // One lockout is left, so MaxGlobalLockout − 1 more additions fill the list exactly;
            // each value is distinct, for example 400.1 when i is 1 and 400.2 when i is 2.
            for (int i = 1; i < DEFINE.MaxGlobalLockout; i++)
            {
                Assert.Null(lockouts.AddFrequency((400 + i * 0.1m).ToString()));
            }
            // Once the list is full, the valid frequency "150" is refused for the limit alone.
            Assert.Equal(SntlMsgId.OverLimit_Gll_Frequency, lockouts.AddFrequency("150"));
        }
    }
}
