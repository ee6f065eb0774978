namespace Calvelin.Scaner.SS
{
    public class IdItem : NumericalItem
    {
        public IdItem(ParamDb_Node owner) : base(owner) 
        {
            MinValue = 1;
            MaxValue = 500;
        }
        public override void FromFile(string sz)
        {
            // ignore
        }
    }
}
