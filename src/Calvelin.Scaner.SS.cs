/*
 * Defines scanner setting items. Each list item sets a title, a default position and a static
 * table of rows, and each row holds a value, a label and a file code. List items take their rows
 * in the constructor from a static list class whose GetParameterTable returns one shared array.
 * Checkbox items pass only a title and a flag to their base. CheckBoxListItem groups six
 * checkboxes that are exchanged only through the remote string, one character per box in array
 * order, and CcBandsItem fills those boxes with frequency ranges.
 */
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;



namespace Calvelin.Scaner.SS
{
    #region ListItems
    /// <summary>
    /// Rows for the battery charge time setting, from 1 to 14 hours, with the value and file
    /// columns both equal to the hour count.
    /// </summary>
    static class BatteryChargeList
    {
        /// <summary>
        /// Returns the static array itself, not a copy, so every caller and every BatteryChargeItem
        /// shares the same 14 rows.
        /// </summary>
        public static ParameterTable[] GetParameterTable()
        {
            return table;
        }
        static ParameterTable[] table = new ParameterTable[]
        {
                /*Value*/  /*Show */  /* File */ 
            new ParameterTable       ( "1" ,  "1 hour"  , "1"    ),
            new ParameterTable       ( "2" ,  "2 hours" , "2"    ),
            new ParameterTable       ( "3" ,  "3 hours" , "3"    ),
            new ParameterTable       ( "4" ,  "4 hours" , "4" ),
            new ParameterTable       ( "5" ,  "5 hours" , "5" ),
            new ParameterTable       ( "6" ,  "6 hours" , "6" ),
            new ParameterTable       ( "7" ,  "7 hours" , "7" ),
            new ParameterTable       ( "8" ,  "8 hours" , "8"),
            new ParameterTable       ( "9" ,  "9 hours" , "9" ),
            new ParameterTable       ( "10" , "10 hours", "10" ),
            new ParameterTable       ( "11" , "11 hours", "11" ),
            new ParameterTable       ( "12" , "12 hours", "12" ),
            new ParameterTable       ( "13" , "13 hours", "13" ),
            new ParameterTable       ( "14" , "14 hours", "14" ),
        };
    }

    /// <summary>
    /// LcdContrastItem
    /// </summary>
    public class LcdContrastItem : ListItem
    {
        /// <summary>
        /// Read as a zero-based position, DefaultIndex 7 lands on the row shown as "Contrast 8",
        /// because this table starts at 1 rather than 0.
        /// </summary>
        public LcdContrastItem(ParamDb_Node owner)
            : base(owner)
        {
            TitleName = "LCD Contrast";
            DefaultIndex = 7;
            table = LcdContrastList.GetParameterTable();
        }
    }
    static class LcdContrastList
    {
        public static ParameterTable[] GetParameterTable()
        {
            return table;
        }
        static ParameterTable[] table = new ParameterTable[]
        {
                /*Value*/  /*Show      */  /* File */ 
            new ParameterTable       ( "1" ,  "Contrast 1"  , "1"    ),
            new ParameterTable       ( "2" ,  "Contrast 2"  , "2"    ),
            new ParameterTable       ( "3" ,  "Contrast 3"  , "3"    ),
            new ParameterTable       ( "4" ,  "Contrast 4"  , "4" ),
            new ParameterTable       ( "5" ,  "Contrast 5"  , "5" ),
            new ParameterTable       ( "6" ,  "Contrast 6"  , "6" ),
            new ParameterTable       ( "7" ,  "Contrast 7"  , "7" ),
            new ParameterTable       ( "8" ,  "Contrast 8"  , "8"),
            new ParameterTable       ( "9" ,  "Contrast 9"  , "9" ),
            new ParameterTable       ( "10" , "Contrast 10" , "10" ),
            new ParameterTable       ( "11" , "Contrast 11" , "11" ),
            new ParameterTable       ( "12" , "Contrast 12" , "12" ),
            new ParameterTable       ( "13" , "Contrast 13" , "13" ),
            new ParameterTable       ( "14" , "Contrast 14" , "14" ),
            new ParameterTable       ( "15" , "Contrast 15" , "15" ),
        };
    }

    public class VolumeItem : ListItem
    {
        /// <summary>
        /// Volume rows start at 0, so DefaultIndex 6, read as a zero-based position, is the "Level
        /// 6" row, and position equals level.
        /// </summary>
        public VolumeItem(ParamDb_Node owner)
            : base(owner)
        {
            TitleName = "Volume";
            DefaultIndex = 6;
            table = VolumeList.GetParameterTable();
        }
    }
    public class BatteryChargeItem : ListItem
    {
        /// <summary>
        /// DefaultIndex 13 is the last of the 14 rows, "14 hours", which is the same zero-based
        /// reading that the DND note in CcModeItem relies on.
        /// </summary>
        public BatteryChargeItem(ParamDb_Node owner)
            : base(owner)
        {
            TitleName = "Battery Charge Time";
            DefaultIndex = 13;
            table = BatteryChargeList.GetParameterTable();
        }
    }
    static class VolumeList
    {
        public static ParameterTable[] GetParameterTable()
        {
            return table;
        }
        /// <summary>
        /// Sixteen rows, levels 0 to 15, with the value, the label number and the file code all
        /// equal to the row position.
        /// </summary>
        static ParameterTable[] table = new ParameterTable[]
        {
                /*Value*/  /*Show */  /* File */ 
            new ParameterTable       ( "0" ,  "Level 0"  , "0"    ),
            new ParameterTable       ( "1" ,  "Level 1"  , "1"    ),
            new ParameterTable       ( "2" ,  "Level 2"  , "2"    ),
            new ParameterTable       ( "3" ,  "Level 3"  , "3"    ),
            new ParameterTable       ( "4" ,  "Level 4"  , "4" ),
            new ParameterTable       ( "5" ,  "Level 5"  , "5" ),
            new ParameterTable       ( "6" ,  "Level 6"  , "6" ),
            new ParameterTable       ( "7" ,  "Level 7"  , "7" ),
            new ParameterTable       ( "8" ,  "Level 8"  , "8"),
            new ParameterTable       ( "9" ,  "Level 9"  , "9" ),
            new ParameterTable       ( "10" , "Level 10" , "10" ),
            new ParameterTable       ( "11" , "Level 11" , "11" ),
            new ParameterTable       ( "12" , "Level 12" , "12" ),
            new ParameterTable       ( "13" , "Level 13" , "13" ),
            new ParameterTable       ( "14" , "Level 14" , "14" ),
            new ParameterTable       ( "15" , "Level 15" , "15" ),
        };
    }

    public class SquelchItem : ListItem
    {
        /// <summary>
        /// Uses the same 0 to 15 layout as volume but has its own array, and DefaultIndex 2 is
        /// "Level 2".
        /// </summary>
        public SquelchItem(ParamDb_Node owner)
            : base(owner)
        {
            TitleName = "Squelch";
            DefaultIndex = 2;
            table = SquelchList.GetParameterTable();
        }
    }
    static class SquelchList
    {
        public static ParameterTable[] GetParameterTable()
        {
            return table;
        }
        static ParameterTable[] table = new ParameterTable[]
        {
                /*Value*/  /*Show */  /* File */ 
            new ParameterTable       ( "0" ,  "Level 0"  , "0"    ),
            new ParameterTable       ( "1" ,  "Level 1"  , "1"    ),
            new ParameterTable       ( "2" ,  "Level 2"  , "2"    ),
            new ParameterTable       ( "3" ,  "Level 3"  , "3"    ),
            new ParameterTable       ( "4" ,  "Level 4"  , "4" ),
            new ParameterTable       ( "5" ,  "Level 5"  , "5" ),
            new ParameterTable       ( "6" ,  "Level 6"  , "6" ),
            new ParameterTable       ( "7" ,  "Level 7"  , "7" ),
            new ParameterTable       ( "8" ,  "Level 8"  , "8"),
            new ParameterTable       ( "9" ,  "Level 9"  , "9" ),
            new ParameterTable       ( "10" , "Level 10" , "10" ),
            new ParameterTable       ( "11" , "Level 11" , "11" ),
            new ParameterTable       ( "12" , "Level 12" , "12" ),
            new ParameterTable       ( "13" , "Level 13" , "13" ),
            new ParameterTable       ( "14" , "Level 14" , "14" ),
            new ParameterTable       ( "15" , "Level 15" , "15" ),
        };
    }

    public class PriorityScanItem : ListItem
    {
        public PriorityScanItem(ParamDb_Node owner)
            : base(owner)
        {
            TitleName = "Priority Scan";
            DefaultIndex = 0;
            table = PriorityScanList.GetParameterTable();
        }
    }
    static class PriorityScanList
    {
        public static ParameterTable[] GetParameterTable()
        {
            return table;
        }
        /// <summary>
        /// Row order is not file code order: position 1 is DND with file code 3, while On and Plus
        /// carry 1 and 2. Converting between a position and a file code must therefore look up the
        /// row and cannot use the position as the code.
        /// </summary>
        static ParameterTable[] table = new ParameterTable[]
        {
                /*Value*/  /*Show          */  /* File */ 
            new ParameterTable       ( "Off" ,  "Priority Off"  , "0"    ),
            new ParameterTable       ( "DND" ,  "Priority DND"  , "3"    ),
            new ParameterTable       ( "On" ,   "Priority Scan" , "1"    ),
            new ParameterTable       ( "Plus" , "Priority Plus" , "2"    ),
        };
    }


    /// <summary>
    /// CcModeItem
    /// </summary>
    public class CcModeItem : ListItem
    {
        /// <summary>
        /// Index 1 is the DND row of CcModeList, whose file code is "2", not "1".
        /// </summary>
        public CcModeItem(ParamDb_Node owner)
            : base(owner)
        {
            TitleName = "Close Call Mode";
            DefaultIndex = 1;//DND
            table = CcModeList.GetParameterTable();
        }
    }
    static class CcModeList
    {
        public static ParameterTable[] GetParameterTable()
        {
            return table;
        }
        /// <summary>
        /// As in the priority table, positions and file codes differ: DND sits at position 1 with
        /// code 2, and Pri sits at position 2 with code 1.
        /// </summary>
        static ParameterTable[] table = new ParameterTable[]
        {
                /*Value*/  /*Show */  /* File */ 
            new ParameterTable       ( "Off" ,  "Off"  , "0"    ),
            new ParameterTable       ( "DND" ,  "DND"  , "2"    ),
            new ParameterTable       ( "Pri" ,  "Pri"  , "1"    ),
        };
    }

    /// <summary>
    /// Close call alert options are plain checkboxes, and each subclass only passes its title and a
    /// true or false flag to CheckBoxItem.
    /// </summary>
    public class CcAlertToneItem : CheckBoxItem
    {
        public CcAlertToneItem(ParamDb_Node owner)
            : base(owner, "Close Alert Tone", true) { }
    }
    public class CcAlertLightItem : CheckBoxItem
    {
        public CcAlertLightItem(ParamDb_Node owner)
            : base(owner, "Close Alert Light", true) { }
    }
    public class CcHitScanItem : CheckBoxItem
    {
        public CcHitScanItem(ParamDb_Node owner)
            : base(owner, "Clsoe Call Hits with Scan", false) { }
    }
    /// <summary>
    /// Treats a fixed group of checkboxes as one item that adds nothing to display or file text and
    /// exchanges state only through the remote string.
    /// </summary>
    public class CheckBoxListItem : TextboxItem
    {
        /// <summary>
        /// Starts with six empty slots. A subclass must fill every slot before ToRmtString or
        /// FromRmt runs, because both loops call a method on each element.
        /// </summary>
        public CheckBoxItem[] bands = new CheckBoxItem[6];

        public CheckBoxListItem(ParamDb_Node owner)
            : base(owner)
        {
        }

        public override string ToString()
        {
            return "";
        }

        public override string ToFileString()
        {
            return "";
        }

        /// <summary>
        /// Ignores its input, matching the empty output of ToFileString, so loading a file leaves
        /// every band as it was.
        /// </summary>
        public override void FromFile(string sz)
        {
        }

        /// <summary>
        /// Joins the remote text of each band in array order, and FromRmt relies on where each
        /// band's text lands in the result.
        /// </summary>
        public override string ToRmtString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (CheckBoxItem b in bands)
            {
                sb.Append(b.ToRmtString());
            }
            return sb.ToString();
        }

        /// <summary>
        /// Hands each band one character in array order and advances offset only when a character
        /// was available. For "1010", bands 0 to 3 receive "1", "0", "1" and "0", bands 4 and 5
        /// keep their state, and any characters past the sixth are ignored.
        /// </summary>
        public override void FromRmt(string sz)
        {
            int offset = 0;
            foreach (CheckBoxItem b in bands)
            {
                if (sz.Length > offset)
                {
                    b.FromRmt(sz.Substring(offset, 1));
                    offset++;
                }
            }
        }
    }


    public class CcBandsItem : CheckBoxListItem
    {
        public CcBandsItem(ParamDb_Node owner)
            : base(owner)
        {
            int offset = 0;
            // Replaces the base array and fills it in order, so position 0 of the remote string
            // maps to 25 to 88 MHz and position 5 maps to 806 to 960 MHz.
            bands = new CheckBoxItem[6];
            // The leading spaces pad this label to the 13-character width of the other ranges.
            bands[offset++] = new CheckBoxItem(owner, " 25MHz- 88MHz", true);
            bands[offset++] = new CheckBoxItem(owner, "108MHz-137MHz", true);
            bands[offset++] = new CheckBoxItem(owner, "137MHz-174MHz", true);
            bands[offset++] = new CheckBoxItem(owner, "225MHz-320MHz", true);
            bands[offset++] = new CheckBoxItem(owner, "320MHz-520MHz", true);
            bands[offset++] = new CheckBoxItem(owner, "806MHz-960MHz", true);
        }
    }

    #endregion
}
