/*
 * Declares five enum values, Database through Channel, numbered 0 to 4.
 */
namespace Calvelin.Scaner.SS
{
    public enum SDBN_LEVEL
    { 
        Database, 
        Root,
        System,
        Department,
        Channel,
    }
}
