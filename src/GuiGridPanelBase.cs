/*
 * Declares three abstract parameterless methods that every derived grid panel must implement.
 */
namespace Calvelin.Scaner.SS
{
    public abstract class GuiGridPanelBase : System.Windows.Forms.Panel
    {
        public abstract void SetToControl();
        public abstract void GetFormControl();
        public abstract void EndEdit();
    }
}
