/*
 * Bit flags for an editable object's edit-mode state; Default means no bit is set.
 */
using System;

[Flags]
public enum EditableObjectState
{
    Default = 0,
    EditModeValidPlacement = 2,
    EditModeInvalidPlacement = 4,
    EditModeIddle = 8
}
