/*
 * Defines list items whose choices come from fixed static tables of three-string rows. Each item
 * holds the chosen row index it inherits from ListItem. The check-box family stores index 0 or 1
 * and exposes it as a bool. Subclasses swap in their own two-row tables after the base constructor
 * has set the default index. Each table class returns one shared array, so all items of a kind
 * read the same rows. When the priority item is switched On from the GUI, it clears the priority
 * flag of every channel under its owner's parent.
 */
namespace Calvelin.Scaner.SS
{
    public class CheckBoxItem : ListItem
    {
        public CheckBoxItem(ParamDb_Node owner, string title, bool initial) : base(owner)
        {
            // Overrides the List type that the ListItem constructor set, marking the item as a
            // two-state choice.
            ItemType = ItemType.Checked;
            table = OnOffList.GetParameterTable();
            TitleName = title;
            // Assigning DefaultIndex also sets the current index through the ListItem setter.
            // Index 1 picks the second row, which is On in OnOffList, and index 0 picks Off.
            if (initial)
            {
                base.DefaultIndex = 1;
                value = 1;
            }
            else
            {
                base.DefaultIndex = 0;
                value = 0;
            }
        }
        /// <summary>
        /// Reads true for any index other than 0, including an unset -1. Writing stores only 0 or 1
        /// and does not mark the owner as modified.
        /// </summary>
        public bool Value
        {
            get { return value != 0; }
            set
            {
                if (value) this.value = 1;
                else this.value = 0;
            }
        }
    }
    public class OnOffItem : CheckBoxItem
    {
        /// <summary>
        /// Adds nothing to CheckBoxItem, so it behaves the same with the On/Off rows.
        /// </summary>
        public OnOffItem(ParamDb_Node owner, string title, bool initial) : base(owner, title, initial)
        {
        }
    }
    static class OnOffList
    {
        static ParameterTable[] table = {
            new ParameterTable("Off", "Off", "0"),
            new ParameterTable("On", "On", "1"),
        };

        static public ParameterTable[] GetParameterTable()
        {
            return table;
        }
    }
    public class ModulationItem : ListItem
    {
        public ModulationItem(ParamDb_Node owner) : base(owner)
        {
            TitleName = "Modulation";
            // Index 0 selects the first row, Auto.
            DefaultIndex = 0;
            table = ModulationList.GetParameterTable();
        }
    }
    static class ModulationList
    {
        static ParameterTable[] table = {
            new ParameterTable("Auto", "Auto", "AUTO"),
            new ParameterTable("AM", "AM", "AM"),  
            new ParameterTable("NFM", "NFM", "NFM"),
            new ParameterTable("FM", "FM", "FM"),
            
        };

        static public ParameterTable[] GetParameterTable()
        {
            return table;
        }
    }
    public class DelayItem : ListItem
    {
        public DelayItem(ParamDb_Node owner) : base(owner)
        {
            TitleName = "Delay";
            // Index 4 is the fifth row of DelayList, the 2 second delay, which is used whenever
            // the stored index falls outside the table.
            DefaultIndex = 4;
            table = DelayList.GetParameterTable();
        }
    }
    static class DelayList
    {
        static ParameterTable[] table = {
            new ParameterTable("-10", "-10sec", "-10"),
            new ParameterTable("-5", "-5sec", "-5"),
            new ParameterTable("0", "0sec", "0"),
            new ParameterTable("1", "1sec", "1"),
            new ParameterTable("2", "2sec", "2"),
            new ParameterTable("3", "3sec", "3"),
            new ParameterTable("4", "4sec", "4"),
            new ParameterTable("5", "5sec", "5"),
            
        };

        static public ParameterTable[] GetParameterTable()
        {
            return table;
        }
    }
    public class LockoutItem : CheckBoxItem
    {
        internal LockoutItem(ParamDb_Node owner) : base(owner, "Lockout", false)
        {
            // Replaces the On/Off rows set by the CheckBoxItem constructor. The index 0 from the
            // false initial value is kept, so the item starts on the first row, Off.
            table = LockoutList.GetParameterTable();
            RefreshEditorRequest = true;
        }
    }
    static class LockoutList
    {
        static ParameterTable[] table = {
            new ParameterTable("Off", "-", "0"),
            new ParameterTable("On", "L/O", "1"),
        };

        static public ParameterTable[] GetParameterTable()
        {
            return table;
        }
    }
    public class BankStatusItem : LockoutItem
    {
        internal BankStatusItem(ParamDb_Node owner) : base(owner)
        {
            // The bank table lists On before Off, so the index 1 set below is the Off row with
            // file text 0, and Value reads true for that row.
            table = BankStatusList.GetParameterTable();
            DefaultIndex = 1;
        }
    }
    static class BankStatusList
    {
        static ParameterTable[] table = {
            new ParameterTable("On", "L/O", "1"),
            new ParameterTable("Off", "-", "0"),
        };

        static public ParameterTable[] GetParameterTable()
        {
            return table;
        }
    }
    /// <summary>
    /// Acts as a placeholder input: it writes empty text for display and file, ignores file data,
    /// and accepts and validates any GUI text without storing it.
    /// </summary>
    public class ReserveItem : TextboxItem
    {
        public ReserveItem(ParamDb_Node owner) : base(owner)
        {
            ItemType = ItemType.Input;
        }
        public override string ToString()
        {
            return "";
        }
        public override string ToFileString()
        {
            return "";
        }
        public override void FromFile(string sz)
        {
        }
        public override bool FromGui(string sz)
        {
            return true;
        }
        public override bool IsValidated(string data)
        {
            return true;
        }
    }
    public class PriorityChannelItem : CheckBoxItem
    {
        internal PriorityChannelItem(ParamDb_Node owner) : base(owner, "Priority", false)
        {
            table = PriorityChannelList.GetParameterTable();
            RefreshEditorRequest = true;
        }
        public override bool FromGui(string data)
        {
            // Only a successful GUI change that leaves the item On starts the sweep below.
            bool ret = base.FromGui(data);
            if (ret) {
                if (Value) {
                    hpdbCFrequency me = owner as hpdbCFrequency;
                    hpdbConventional conv = me.Parent as hpdbConventional;
                    // Clears each channel in the parent's ChannelList through the Value setter,
                    // which does not set those owners' Modified flag.
                    foreach (hpdbCFrequency f in conv.ChannelList)
                    {
                        f.PriChannel.Value = false;
                    }
                    // Set again after the loop so this item ends On even if the loop cleared it.
                    Value = true;
                }
            }
            return ret;
        }
    }
    static class PriorityChannelList
    {
        static ParameterTable[] table = {
            new ParameterTable("Off", "-", "0"),
            new ParameterTable("On", "P-Ch", "1"),
        };

        static public ParameterTable[] GetParameterTable()
        {
            return table;
        }
    }
}
