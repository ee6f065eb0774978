/*
 * Stores free text and returns it unchanged for file, remote and display use. Only the GUI path
 * tracks changes, and IsValidated accepts only ASCII text.
 */
namespace Calvelin.Scaner.SS
{
    public class TextboxItem : ItemClass
    {
        protected string szBuff = "";

        public TextboxItem(ParamDb_Node owner) : base(owner)
        {
            ItemType = ItemType.Input;
        }

        public TextboxItem(ParamDb_Node owner, string Title) : base(owner)
        {
            ItemType = ItemType.Input;
            TitleName = Title;
        }

        public override string ToString()
        {
            return szBuff;
        }
        public override string ToFileString()
        {
            return szBuff;
        }
        public override void FromFile(string sz)
        {
            szBuff = sz;
        }
        public override string ToRmtString()
        {
            return szBuff;
        }
        public override void FromRmt(string a)
        {
            szBuff = a;
        }
        /// <summary>
        /// Marks the owner modified only when the text actually changes, and always returns true.
        /// </summary>
        public override bool FromGui(string sz)
        {
            if (szBuff != sz ) {
                owner.Modified = true;
                szBuff = sz;
            }
            return true;
        }
        /// <summary>
        /// A fixed width of 24, whatever the title or content.
        /// </summary>
        public override int GetWidth()
        {
            return 24;
        }

        /// <summary>
        /// Non-ASCII text is rejected with an InvalidAscii message; FromFile and FromRmt store
        /// their text without this check.
        /// </summary>
        public override bool IsValidated(string data)
        {
            if (false == SntlLib.IsAsciiString(data))
            {
                SentinelMessage.Show(SntlMsgId.InvalidAscii);
                return false;
            }
            return true;
        }
    }
}
