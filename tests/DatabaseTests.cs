/*
 * Checks the static Database store through a save and load round trip, frequency validation and
 * conversion, the tokens list items use for the GUI, the file and the remote link, and the
 * modified flag. All tests share the one static Database, so each one that depends on its state
 * starts with Database.Clear(). The assembly attribute turns off parallel test runs across
 * classes, so one test's Clear cannot wipe data another test is using.
 */
using System.IO;
using Calvelin.Scaner.SS;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UBC126AT_SS.Tests
{
    public class DatabaseTests
    {
        [Fact]
        public void SaveThenLoadGivesBackEveryKindOfNode()
        {
            // Starting from a cleared store means only the values set below differ from their
            // cleared state, which lets the later asserts on band 1 and channel 58 check that
            // untouched entries survive the round trip.
            Database.Clear();
            Database.GlobalOption.Volume.FromGui("Level 11");
            Database.ServiceSearch.Services.bands[2].Value = false;
            // Limits are entered with fewer decimals than they are printed with, so the asserts
            // after Load also check the four-decimal formatting.
            Database.CustomSearch.Lower[3].FromGui("51.5");
            Database.CustomSearch.Upper[3].FromGui("52.25");
            Database.CloseCall.ccBands.bands[4].Value = false;
            Database.GeneralSearch.ToneSearch.Value = false;
            Database.SearchLockouts.FrequenciesList.Add(Lockout(162550000));
            Database.SearchLockouts.FrequenciesList.Add(Lockout(460125000));
            hpdbCFrequency channel = Database.ChannelDatabase.GetChannel(57);
            channel.NameTag.FromGui("Tower");
            channel.Frequency.FromGui("118.3");
            channel.CtcssDcs.FromGui("DCS 023");
            channel.PriChannel.FromGui("P-Ch");
            // GetTempFileName creates an empty file that Save writes over; the file is deleted
            // straight after Load so no run leaves it behind.
            string file = Path.GetTempFileName();
            Database.Save(file);

            Database.Load(file);
            File.Delete(file);

            Assert.Equal("Level 11", Database.GlobalOption.Volume.ToString());
            Assert.False(Database.ServiceSearch.Services.bands[2].Value);
            Assert.True(Database.ServiceSearch.Services.bands[1].Value);
            Assert.Equal("51.5000", Database.CustomSearch.Lower[3].ToString());
            Assert.Equal("52.2500", Database.CustomSearch.Upper[3].ToString());
            Assert.False(Database.CloseCall.ccBands.bands[4].Value);
            Assert.False(Database.GeneralSearch.ToneSearch.Value);
            // ConvertAll maps each lockout item to its Hz value, so this assert checks both the
            // values and their order after loading.
            Assert.Equal(new uint[] { 162550000, 460125000 }, Database.SearchLockouts.FrequenciesList.ConvertAll(f => f.Value));
            channel = Database.ChannelDatabase.GetChannel(57);
            Assert.Equal("Tower", channel.NameTag.ToString());
            // "118.3" in MHz is held in Hz, so 118.3 × 1,000,000 gives 118300000.
            Assert.Equal(118300000u, channel.Frequency.Value);
            Assert.Equal("DCS 023", channel.CtcssDcs.ToString());
            Assert.True(channel.PriChannel.Value);
            // Channel 58 sits next to the edited channel 57 and must still read zero, showing Load
            // does not spread one channel's data onto its neighbour.
            Assert.Equal(0u, Database.ChannelDatabase.GetChannel(58).Frequency.Value);
            // A freshly loaded store counts as unmodified even though Load replaced every value.
            Assert.False(Database.IsModified());
        }

        /// <summary>
        /// Builds a lockout entry owned by Database.SearchLockouts with its value given directly in
        /// Hz, skipping the text parsing of FromGui.
        /// </summary>
        static FrequencyItem Lockout(uint Hz)
        {
            FrequencyItem item = new FrequencyItem(Database.SearchLockouts);
            item.Value = Hz;
            return item;
        }

        [Fact]
        public void FrequenciesAreAcceptedInsideTheBandsAndZeroOnlyWhenAllowed()
        {
            // Both band edges, "25" and "960.0000", are accepted, while "100.0" lies between them
            // and is still rejected, so acceptance is decided band by band rather than over one
            // range.
            Assert.True(FrequencyLib.IsValidated("25", false));
            Assert.True(FrequencyLib.IsValidated("960.0000", false));
            Assert.False(FrequencyLib.IsValidated("100.0", false));
            Assert.False(FrequencyLib.IsValidated("960.0001", false));
            Assert.False(FrequencyLib.IsValidated("-146.52", false));
            // Text that is not a number is rejected even when zero is allowed.
            Assert.False(FrequencyLib.IsValidated("abc", true));
            Assert.False(FrequencyLib.IsValidated("0", false));
            // The second argument only decides whether zero is accepted; "0" passes with true and
            // fails with false.
            Assert.True(FrequencyLib.IsValidated("0", true));
            // 146.52 MHz converts to 146520000 Hz.
            Assert.Equal(146520000u, FrequencyLib.ToUInt32(146.52m));
        }

        [Fact]
        public void ListItemsKeepTheirFileAndScannerTokens()
        {
            Database.Clear();
            hpdbCFrequency channel = Database.ChannelDatabase.GetChannel(0);
            // Each value has three spellings: the remote code "64" is expected to be stored as the
            // file token "C67.0".
            channel.CtcssDcs.FromRmt("64");
            channel.Modulation.FromRmt("NFM");
            Assert.Equal("C67.0", channel.CtcssDcs.ToFileString());
            Assert.Equal("NFM", channel.Modulation.ToString());

            channel.CtcssDcs.FromFile("D754");
            channel.Modulation.FromFile("Auto");
            // Reading the file token "D754" gives the remote code "231"; the modulation is "Auto"
            // in the file but "AUTO" on the remote link.
            Assert.Equal("231", channel.CtcssDcs.ToRmtString());
            Assert.Equal("AUTO", channel.Modulation.ToRmtString());

            // An unknown remote code leaves the previous value in place, so the item still sends
            // "231".
            channel.CtcssDcs.FromRmt("999");
            Assert.Equal("231", channel.CtcssDcs.ToRmtString());
            // FromGui returns true when the text names a known entry; "Priority DND" is then sent
            // as "3".
            Assert.True(Database.GlobalOption.PriorityScan.FromGui("Priority DND"));
            Assert.Equal("3", Database.GlobalOption.PriorityScan.ToRmtString());
        }

        [Fact]
        public void ChangingAChannelMarksTheDatabaseModified()
        {
            Database.Clear();
            Assert.False(Database.IsModified());
            // A single GUI edit to the last channel tested, 499, must raise both the store's flag
            // and the channel database's own flag.
            Database.ChannelDatabase.GetChannel(499).Frequency.FromGui("146.52");
            Assert.True(Database.IsModified());
            Assert.True(Database.ChannelDatabase.Modified);
        }
    }
}
