/*
 * Defines the base of every edited value. An item belongs to a database node and converts its
 * value to and from file text, scanner text and editor text, with validation and a display width.
 * NameTag is the text item used for names.
 */
using System.Collections.Generic;

namespace Calvelin.Scaner.SS
{
    /// <summary>
    /// Keeps three strings together. Items hold an array of these in their table field.
    /// </summary>
    public class ParameterTable
    {
        public string szHpdb;
        public string szDisp;
        public string szRemote;

        public ParameterTable(string szHpdb, string szDisp, string szRemote)
        {
            this.szHpdb = szHpdb;
            this.szDisp = szDisp;
            this.szRemote = szRemote;
        }
    }

    public abstract class ItemClass
    {
        public ParamDb_Node owner;
        public ItemType ItemType;
        protected internal string TitleName = "";
        protected ParameterTable[] table;
        /// <summary>
        /// When set, the list editor redraws every row after this item changes, not only the edited
        /// row.
        /// </summary>
        public bool RefreshEditorRequest;

        public ItemClass(ParamDb_Node owner)
        {
            this.owner = owner;
        }

        public string Title
        {
            get { return TitleName; }
        }
        protected virtual int DefaultIndex { get; set; }

        public virtual bool IsActive()
        {
            return true;
        }
        public abstract string ToFileString();
        public abstract void FromFile(string sz);
        public abstract string ToRmtString();
        public abstract void FromRmt(string a);
        public abstract bool FromGui(string sz);
        public abstract int GetWidth();
        public abstract bool IsValidated(string data);
        /// <summary>
        /// Editors fill combo columns from this list. The default offers no choices.
        /// </summary>
        public virtual List<string> GetGuiChoices()
        {
            return new List<string>();
        }
        public virtual int Compare(ItemClass item)
        {
            // By default every pair of items compares as equal.
            return 0;
        }
    }

    public enum NameDblLevel
    {
        None,
        Bank,
    }

    public class NameTag : TextboxItem
    {
        public NameDblLevel DuplicationLevel;

        public NameTag(ParamDb_Node owner, NameDblLevel level) : base(owner, "Name")
        {
            // Channels pass None here.
            DuplicationLevel = level;
        }
        public string GetEditorTitle()
        {
            return TitleName;
        }
        public override int GetWidth()
        {
            // Used as the editor's maximum input length.
            return 16;
        }
    }
}
