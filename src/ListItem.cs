/*
 * Keeps a list choice as an index into a ParameterTable array and converts it through that table's
 * display, file and remote text columns. Writers fall back to DefaultIndex when the stored index
 * is out of range. Readers search a column for an exact match and leave the index unchanged when
 * nothing matches. GUI input also accepts numeric text that equals a row's display text.
 */
using System;
using System.Collections.Generic;

namespace Calvelin.Scaner.SS
{
    public class ListItem : ItemClass
    {
        /// <summary>
        /// -1 means no row is chosen yet, so the writers fall back to DefaultIndex.
        /// </summary>
        protected int value = -1;

        public ListItem(ParamDb_Node owner) : base(owner)
        {
            ItemType = ItemType.List;
        }
        /// <summary>
        /// The setter also selects the new default as the current value, so subclasses set both in
        /// one assignment.
        /// </summary>
        override protected int DefaultIndex
        {
            get { return base.DefaultIndex; }
            set
            {
                this.value = value;
                base.DefaultIndex = value;
            }
        }
        public override string ToString()
        {
            int ret = DefaultIndex;
            if (0 <= value && value <= table.Length)
            {
                ret = value;
            }
            return table[ret].szDisp;
        }
        public override string ToFileString()
        {
            int ret = DefaultIndex;
            // Example: with 8 rows, a stored index of 8 or -1 fails this check and row
            // DefaultIndex is written instead.
            if (0 <= value && value < table.Length)
            {
                ret = value;
            }
            return table[ret].szHpdb;
        }
        public override void FromFile(string sz)
        {
            for (int i = 0; i < table.Length; i++)
            {
                if (table[i].szHpdb == sz)
                {
                    this.value = i;
                    return;
                }
            }
        }
        /// <summary>
        /// The first pass matches display text exactly. The second pass compares numerically within
        /// 0.00001, so "2.0" selects the row shown as "2". Modified is set only when the index
        /// actually changes. It returns false with the index unchanged when no row matches.
        /// </summary>
        public override bool FromGui(string data)
        {
            int i;
            for (i = 0; i < table.Length; i++)
            {
                if (table[i].szDisp == data) {
                    if ( this.value != i ) {
                        owner.Modified = true;
                        this.value = i;
                    }
                    return true;
                }
            }
            decimal d1,d2;
            if ( decimal.TryParse(data, out d1) ) {
                for (i = 0; i < table.Length; i++)
                {
                    if ( decimal.TryParse(table[i].szDisp, out d2) ) {
                        if (Math.Abs(d1-d2) <= 0.00001m ) {
                            if (this.value != i) {
                                owner.Modified = true;
                                this.value = i;
                            }
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        public override string ToRmtString()
        {
            int ret = DefaultIndex;
            if ( 0 <= value && value < table.Length )
            {
                ret = value;
            }
            return table[ret].szRemote;
        }
        public override void FromRmt(string a)
        {
            for (int i = 0; i < table.Length; i++)
            {
                if (table[i].szRemote == a)
                {
                    this.value = i;
                    return;
                }
            }
        }
        public override int GetWidth()
        {
            // Width is the longest of the title and all display texts, with a minimum of 5.
            int ret = TitleName.Length;
            foreach (ParameterTable a in table)
            {
                string sz = a.szDisp;
                if (sz.Length > ret)
                {
                    ret = sz.Length;
                }
            }
            if (ret < 5) ret = 5;
            return ret;
        }
        public override bool IsValidated(string data)
        {
            return true;
        }
        public override List<string> GetGuiChoices()
        {
            List<string> ls = new List<string>();
            foreach( ParameterTable p in table ) {
                ls.Add(p.szDisp);
            }
            return ls;
        }
        /// <summary>
        /// A non-ListItem compares as greater. An inactive item sorts below an active one, and two
        /// inactive items are equal. Two active items compare by raw row index, e.g. 3 versus 1
        /// gives 2.
        /// </summary>
        public override int Compare(ItemClass item)
        {
            ListItem A = item as ListItem;
            if (null == A)  return 1;

            bool bMine = this.IsActive();
            bool bTarget = A.IsActive();

            if (false == bMine && false == bTarget) return 0;
            if (false == bMine) return (-1);
            if (false == bTarget) return 1;

            return this.value - A.value;
        }
    }
}
