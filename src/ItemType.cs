/*
 * Declares two enums: a three-level DuplicateAlert running from NoProblem to Error, and five
 * ItemType kinds.
 */
using System.Collections.Generic;

namespace Calvelin.Scaner.SS
{
    public enum DuplicateAlert
    {
        NoProblem,
        Warning,
        Error
    }

    public enum ItemType
    {
        Fixed,
        Input,
        List,
        Checked,
        Button
    }
}
