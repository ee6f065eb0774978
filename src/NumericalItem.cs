/*
 * Holds an integer setting within an inclusive range, with conversions to and from file, remote
 * and GUI text. File and remote input store any parsed integer and fall back to Default (-1) when
 * the text does not parse. The GUI path and the Value setter accept only values from MinValue to
 * MaxValue. Text output falls back to Default whenever the stored value is outside that range.
 */
using System;

namespace Calvelin.Scaner.SS
{
    public class NumericalItem : TextboxItem
    {
        /// <summary>
        /// The bounds are inclusive: MinValue starts at 0 and MaxValue at 255 unless a subclass
        /// changes them.
        /// </summary>
        protected int MinValue;
        protected int value;
        /// <summary>
        /// -1 lies below the default range, so it prints as "-1" when no valid value is held.
        /// </summary>
        protected int Default = -1;
        protected int MaxValue = 255;

        public NumericalItem(ParamDb_Node owner) : base(owner)
        {
            ItemType = ItemType.Input; 
        }
        
        public int Maximum
        {
            get { return MaxValue; }
        }
        public int Minimum
        {
            get { return MinValue; }
        }
        public int GetItemValue()
        {
            return value;
        }
        public int Value
        {
            get
            {
                return value;
            }
            set
            {
                // An out-of-range assignment is ignored, and the previous value stays.
                if ( MinValue <= value && value <= MaxValue )
                {
                    this.value = value;
                }
            }
        }
        public override string ToString()
        {
            string ret = Default.ToString();
            // With the range 0 to 255, a value of 300 loaded from a file prints as "-1".
            if ( MinValue <= value && value <= MaxValue ) {
                ret = value.ToString();
            }
            if (null == ret ) {
                ret = Default.ToString();
            }
            return ret;
        }
        public override string ToFileString()
        {
            return this.ToString();
        }
        /// <summary>
        /// No range check is made here: "300" stores 300, and unparseable text stores Default.
        /// </summary>
        public override void FromFile(string sz)
        {
            value = Default;
            int dwValue;
            if (int.TryParse(sz, out dwValue))
            {
                value = dwValue;
            }
        }
        /// <summary>
        /// Returns true only for text that parses to an in-range integer; when it returns false,
        /// value is left at Default.
        /// </summary>
        public override bool FromGui(string sz)
        {
            value = Default;
            int dwValue;
            if (int.TryParse(sz, out dwValue))
            {
                if (MinValue <= dwValue && dwValue <= Maximum)
                {
                    if ( value != dwValue ) {
                        owner.Modified = true;
                        value = dwValue;
                    }
                    return true;
                }
            }
            return false;
        }
        public override string ToRmtString()
        {
            return this.ToFileString();
        }
        public override void FromRmt(string a)
        {
            FromFile(a);
        }
        public override bool IsValidated(string sz)
        {
            bool bValidated = false;
            int value;
            if (int.TryParse(sz, out value))
            {
                if (MinValue <= value && value <= MaxValue)
                {
                    bValidated = true;
                }
            }
            // On failure it shows OverLimit with the item's title and its bounds, e.g. "(title = 0
            // - 255)".
            if (false == bValidated)
            {
                string msg;

                msg = "(" + Title + " = " + Minimum.ToString() + " - " + Maximum.ToString() + ")";
                SentinelMessage.Show(SntlMsgId.OverLimit, msg);
            }
            return bValidated;
        }
        /// <summary>
        /// Width in characters: the longest of the two bounds' digit counts and the title length,
        /// but never less than 5. For example, a 0 to 255 range with a three-letter title gives 5.
        /// </summary>
        public override int GetWidth()
        {
            string szMax = MaxValue.ToString();
            string szMin = MinValue.ToString();
            int Max = Math.Max(szMax.Length, szMin.Length);

            Max = Math.Max(Max, Title.Length);
            Max = Math.Max(Max, 5);
            return Max;
        }
        /// <summary>
        /// A non-numeric item gives 1. Inactive items order before active ones, and two inactive
        /// items are equal. Two active items compare by the difference of their values.
        /// </summary>
        public override int Compare(ItemClass item)
        {
            NumericalItem A = item as NumericalItem;
            if (null == A)  return 1;

            bool bMine   = IsActive();
            bool bTarget = A.IsActive();

            if (false == bMine && false == bTarget) return 0;
            if (false == bMine ) return (-1);
            if (false == bTarget) return 1;

            return Value - A.Value;
        }
    }
}
