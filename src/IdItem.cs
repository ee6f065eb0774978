/*
 * Numeric item bounded by the channel index limits whose value is never read back from a file.
 */
namespace Calvelin.Scaner.SS
{
    public class IdItem : NumericalItem
    {
        public IdItem(ParamDb_Node owner) : base(owner) 
        {
            MinValue = DEFINE.MinChannelIndex;
            MaxValue = DEFINE.MaxChannelIndex;
        }
        public override void FromFile(string sz)
        {
            // ignore
        }
    }
}
